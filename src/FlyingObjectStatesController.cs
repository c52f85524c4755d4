using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlyingObjectStatesController : MonoBehaviour
{
    private enum ControllerStates{FLIGHT, CHASE, ATTACK, SEARCH, EXPLODE};
    
    [SerializeField]
    private CubePickupManager cubeManager;
    [Tooltip("The normal amount of cubes is multiplied by this number")]
    [SerializeField]
    private int numberOfCubes;
    [Tooltip("Seconds to wait for starting chasing the player again after the attack state")]
    [SerializeField]
    private float secondsToWaitForChase;
    [Tooltip("Seconds to wait for starting searching the player once it was lost")]
    [SerializeField]
    private float secondsToWaitForSearching;
    [Tooltip("Seconds to wait for stoping the searching mode and start flying normally again")]
    [SerializeField]
    private float secondsToStopSearching;
    [Tooltip("Seconds to wait for changing between attack types")]
    [SerializeField]
    private float secondsToChangeAttack;
    
    private float listenerRange;
    private float attackRange;
    private float rangeToSearch;
    private int attackType;
    private bool startStates;
    private bool fromAttackToChase;
    private bool waitToChaseAgain;
    private bool isSearching;
    private bool startSearchState;
    private bool startAttackState;
    private bool startChaseState;
    private bool attackChanged;
    private bool waitToSearch = true;
    private bool startFlightState = true;
    public bool canShoot = true;
    /// <summary>Is the helicopter shooting?</summary>
    public bool isShooting = false;
    private Transform player;
    private RaycastHit hit;
    [Tooltip("The current state that the helicopter is")]
    [SerializeField]
    private ControllerStates controllerStates;
    private FlyingObjectAttack flyingObjectAttack;
    private FlyingMovementController flyingMovementController;
    private FlyingObjectDamaged flyingObjectDamaged;
    
    /// <summary>
    /// Obtains every component and variable from other scripts needed for the AI state controller
    /// </summary>
    void Start()
    {
        flyingMovementController = GetComponent<FlyingMovementController>();
        player = flyingMovementController.GetPlayer();
        flyingObjectAttack = GetComponent<FlyingObjectAttack>();
        listenerRange = flyingObjectAttack.GetListenerRange();
        attackRange = flyingObjectAttack.GetAttackRange();
        rangeToSearch = flyingObjectAttack.GetRangeToSearch();
        flyingObjectDamaged = GetComponent<FlyingObjectDamaged>();
    }

    /// <summary>
    /// Obtains the AI state and if the helicopter is searching for something it changes to search state.
    /// Also Controls the behavior of the helicopter.
    /// </summary>
    void Update()
    {
        if(startStates)
        {
            AIStates();
            Controller();
        }
    }

    /// <summary>
    /// Obatins the distance of player and helicopter with and without Y position. Start searching while player is out of the helicopter
    /// listener range and start chasing the player while in range of the helicopter without in attack range. If attack is between chase and attack
    /// this waits for the attack to finish to start chasing. At the same time if the player is in attack range start aiming and if player is
    /// not in attack range start waiting to search the player. 
    /// </summary>
    void AIStates()
    {
        float realDistance = Vector3.Distance (transform.position, player.position);
        Vector3 noYTransform = new Vector3 (transform.position.x, 0, transform.position.z);
        Vector3 noYPlayer = new Vector3 (player.position.x, 0, player.position.z);
        float distance = Vector3.Distance(noYTransform, noYPlayer);
        if (realDistance <= listenerRange && realDistance > attackRange && attackType == 0) {
            if(isSearching){
                return;
            }

            if(fromAttackToChase && waitToChaseAgain)
                StartCoroutine("WaitToChase");
            else if(flyingObjectAttack.IsInSight(player.position))
                controllerStates = ControllerStates.CHASE;
            else
                controllerStates = ControllerStates.FLIGHT;
        } else if(realDistance <= attackRange && distance > rangeToSearch && attackType == 0){
            if(flyingObjectAttack.AimToPlayer(player.position)){
                controllerStates = ControllerStates.ATTACK;
            }else{
                if(waitToSearch){
                    waitToSearch = false;
                    StartCoroutine("WaitToSearch");
                }
            }
        } else if (distance <= rangeToSearch && attackType == 0) {
            if(waitToSearch){
                waitToSearch = false;
                controllerStates = ControllerStates.FLIGHT;
            }
        } else if (attackType == 0){
            controllerStates = ControllerStates.FLIGHT;
        }
    }
    
    /// <summary>
    /// Controls the behavior of the helicopter while AIState is in some mode.
    /// </summary>
    private void Controller(){
        switch(controllerStates){
            case ControllerStates.FLIGHT:
                startSearchState = true;
                startAttackState = true;
                startChaseState = true;
                isShooting = false;
                if(startFlightState){
                    StopCoroutine("StopAttacking");
                    startFlightState = false;
                    StopCoroutine("WaitToChangeAttack");
                    flyingMovementController.StartFlightState();
                } 
                break;
            case ControllerStates.CHASE:
                startFlightState = true;
                startSearchState = true;
                startAttackState = true;
                isShooting = false;
                if(startChaseState){
                    StopCoroutine("StopAttacking");
                    startChaseState = false;
                    StopCoroutine("WaitToChangeAttack");
                    flyingMovementController.StartChaseState();
                } 
                break;
            case ControllerStates.ATTACK:
                startFlightState = true;
                startSearchState = true;
                startChaseState = true;
                if(startAttackState){
                    StopCoroutine("WaitToSearch");
                    StopCoroutine("StopSearching");
                    ReturnWaypointsToParent();
                    fromAttackToChase = true;
                    waitToChaseAgain = true;
                    waitToSearch = true;
                    startAttackState = false;
                    AttackController();
                    attackType = 0;
                    flyingMovementController.StartAttackState(attackType);
                } 
                if(canShoot){
                    canShoot = false;
                    StartCoroutine("StartShooting");
                }
                if(attackChanged){
                    attackChanged = false;
                    waitToSearch = true;
                    flyingMovementController.StartAttackState(attackType);
                }
                break;
            case ControllerStates.SEARCH:
                startFlightState = true;
                startAttackState = true;
                startChaseState = true;
                isShooting = false;
                if(startSearchState){
                    StopCoroutine("StopAttacking");
                    startSearchState = false;
                    StopCoroutine("WaitToChangeAttack");
                    flyingMovementController.StartSearchState();
                } 
                break;
            case ControllerStates.EXPLODE:
                break;
        }
    }
    
    /// <summary>
    /// Starts or stops the AI state controller.
    /// </summary>
    /// <param name="state">State for the AI controller to turn on or off</param>
    public void SetStartState(bool state){
        startStates = state;
    }
    
    /// <summary>
    /// Selects a random number for alternating randomly between attack types. Then starts the coroutine that changes the attack for the helicopter.
    /// </summary>
    private void AttackController ()
    {
        attackType = Random.Range(0,2);
        StartCoroutine("WaitToChangeAttack");
    }

    /// <summary>
    /// Calls the flyng movement controller to stop everything, get the material of the helicopter and spawn as many cubes 
    /// as is indicating to the cube manager to destroy the gameobject
    /// </summary>
    private void DestroyVehicle () {
        startStates = false;
        flyingMovementController.StopEverything();
        Material vehicleMaterial = flyingObjectDamaged.GetVehicleMaterial ();       
        for (int i = 0; i < numberOfCubes; i++)
            cubeManager.SpawnBlocks(transform.position, vehicleMaterial);
        Destroy (gameObject);
    }
    
    /// <summary>
    /// Waits for indicated seconds by the parameter secondsToWaitForChase to start chasing the player after attacking it.
    /// </summary>
    /// <returns>returns indicated seconds to wait for chase</returns>
    IEnumerator WaitToChase(){
        yield return new WaitForSeconds(secondsToWaitForChase);
        fromAttackToChase = false;
        waitToChaseAgain = false;
    }
    
    /// <summary>
    /// Waits for indicated seconds by the paraemter secondsToWaitForSearching and then starts moving around the last know position of the player
    /// and starts coroutine for stop searching the player in indicated seconds.
    /// </summary>
    /// <returns>returns indicated seconds after changing to search state</returns>
    IEnumerator WaitToSearch(){
        flyingMovementController.SetParentToSearchingWaypoints();
        yield return new WaitForSeconds(secondsToWaitForSearching);
        isSearching = true;
        controllerStates = ControllerStates.SEARCH;
        isShooting = false;
        canShoot = true;
        StopCoroutine("StartShooting");
        StartCoroutine("StopSearching");
    }
    
    /// <summary>
    /// After the amount of time indicated by the secondsToChangeAttack variable, this does a change for the next attack type of the helicopter.
    /// If there is only one attack available then it starts shooting otherwise it changes between the attacks (shooting by each launcher)
    /// </summary>
    /// <returns>Returns the amount of time indicated by the secondsToChangeAttack variable</returns>
    IEnumerator WaitToChangeAttack()
    {
        while (true)
        {
            yield return new WaitForSeconds(secondsToChangeAttack);
            attackChanged = true;
            if(attackType == 0)
                attackType = 1;    
            else if(attackType == 1){
                canShoot = true;
                attackType = 0;
            }    
        }         
    }
    
    /// <summary>
    /// Waits for indicated seconds by the parameter secondsToStopSearching and then stops the search mode and returns to the normal flight.
    /// </summary>
    /// <returns>Returns after indicated seconds</returns>
    IEnumerator StopSearching(){
        yield return new WaitForSeconds(secondsToStopSearching);
        isSearching = false;
        ReturnWaypointsToParent();
    }
    
    /// <summary>
    /// Gets the amount of bullets fired per shooting.
    /// Depending of what is the attack type it shoots certain amount of bullets and at the same rate.
    /// For example if the attack type is 0 (only bullets launchers) then it uses the first launcher until it reachs the number of bullets fired per shooting.
    /// Then it waits for the fire rate value and then it stops shooting.
    /// If the attack type is 1 (Missiles and bullets) then it uses the seconds bullet launcher until it reachs the number of fired bullets-for-8’s wave. 
    /// Finally waits for the fire rate-for-8’s wave to stop shooting.
    /// </summary>
    /// <returns>Returns the given amount of seconds for fired bullets while shooting and fire rate while shooting.</returns>
    IEnumerator StartShooting(){
        int counter = 0;
        if(attackType == 0){
            while (counter < flyingObjectAttack.GetNumberOfBulletsPerFire())
            {
                flyingObjectAttack.Shoot(player.position);
                yield return new WaitForSeconds(flyingObjectAttack.GetBulletRate());
                counter++;
            }
            yield return new WaitForSeconds(flyingObjectAttack.GetFireRate ());
            canShoot = true;
            
        } 
        else if(attackType == 1){
            while (counter < flyingObjectAttack.GetNumberOfBulletsPerFireEight())
            {
                flyingObjectAttack.Shoot2();
                yield return new WaitForSeconds(flyingObjectAttack.GetBulletRateForEight());
                counter++;
            }
            yield return new WaitForSeconds(flyingObjectAttack.GetFireRateForEight ());
            flyingMovementController.SetCanShoot(true);
        }
    }

    /// <summary>
    /// Sends a message to the flying movement controller for setting the searching waypoints to the original ones.
    /// </summary>
    private void ReturnWaypointsToParent()
    {
        flyingMovementController.SetSearchingWaypointsToOriginalParent();
    }
}
