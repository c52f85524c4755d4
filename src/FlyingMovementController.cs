/*
 * Drives a flying enemy through take-off, waypoint patrol, climbing over obstacles, chasing,
 * searching and two attack patterns. Update polls a set of boolean flags each frame and runs every
 * behaviour whose flag is set, so several can run together; the public Start...State methods and
 * StopEverything switch those flags. Patrol and search alternate between a rotate phase and a
 * forward-move phase: RotateToPoint turns the body until it is within half a degree, then hands
 * over to moving, and reaching a waypoint hands back to rotating. Vertical motion runs in
 * coroutines started by name so they can be stopped by the same name, and take-off and the eight
 * attack report to FlyingObjectStatesController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlyingMovementController : MonoBehaviour
{
    #region Inspector Variables
    #region Helicopter movement Variables
    [Header("Helicopter properties")]
    [Tooltip("The speed for taking off in m/s")]
    [SerializeField] private float takeOffSpeed;
    [Tooltip("The flying height limit in m")]
    [SerializeField] private float takeOffDistanceLimit;
    [Tooltip("The speed for landing in m/s")]
    [SerializeField] private float landingSpeed;
    [Tooltip("The speed for flying in m/s")]
    [SerializeField] private float movementSpeed;
    [Tooltip("The speed for rotating while flying in m/s")]
    [SerializeField] private float rotationSpeed;

    [Header("Waypoints")]
    [Tooltip("Empty game objects in the scene for creating the flight path")]
    [SerializeField] private List<GameObject> waypointsList;
    [Tooltip("Empty game objects in the scene as children from the helicopter for creating the searching path")]
    [SerializeField] private List<GameObject> searchingWaypointsList;
    [Tooltip("Empty game object that will be used as an auxiliar parent for the searching waypoints when the helicopter enters in searching mode")]
    [SerializeField] private Transform searchingWaypointsParent;
    /// <summary>
    /// Local offsets of the search waypoints, taken in Start and index-aligned with
    /// searchingWaypointsList, used to put them back under the helicopter.
    /// </summary>
    private Vector3[] searchingWaypointsPositionsArray;
    /// <summary>
    /// Arrival radius in metres for both waypoint lists; it is compared squared, so no square root
    /// is taken each frame.
    /// </summary>
    private float distanceToWaypoint = 10.0f;

    [Header("Avoiding objects")]
    [Tooltip("Empty game object in the edge of the helicopter, this will create the ray for detecting objects")]
    [SerializeField] private Transform pointToStartDetection;
    [Tooltip("How far do we want for start checking the objects")]
    [SerializeField] private float rangeToDetect;
    [Tooltip("Layers for detect with raycast")]
    [SerializeField] private LayerMask obstaclesLayerMask;

    [Header("Player target")]
    [Tooltip("The FPS Player transform component")]
    [SerializeField] private Transform playerTransform;
    [Tooltip("Empty game object, child of the helicopter that is used for creating the rotation while turning left/right")]
    [SerializeField] private Transform followObject;
    private Vector3 _trfollowObj;
    [Tooltip("When the helicopter is going to start shooting while flying in eight movement (normaly the values are between 0.25 and 0.5")]
    [SerializeField] private float minorXValueForShoot;
    private float maximumXValueForShoot;
    #endregion

    #region Eight movement variables

    [Header("Eight movement")]
    [Tooltip("Size of the movement, the greater number, the bigger curve and larger flying movement for the helicopter")]
    [SerializeField] private float size = 10.0f;
    [Tooltip("The movement speed for the helicopter, is different from the global movement speed")]
    [SerializeField] private float eightMovementSpeed = 1.0f;
    [SerializeField] private float offsetFollow = 1.0f;
    /// <summary>
    /// Overwritten with the current y on every eight frame, so the orbit keeps whatever altitude
    /// the helicopter already has.
    /// </summary>
    private float height = 20.0f;
    private bool rotateTowardsPlayer = true;
    private Transform _transform;
    private Vector3 _tr;
    /// <summary>
    /// Parameter of the figure-eight curve; it is never reset, so a new eight attack enters the
    /// curve where the previous one left off.
    /// </summary>
    private float t;
    private FlyingObjectAnimations flyingObjectAnimations;
    #endregion
    #endregion

    #region Private Variables    
    private bool startTakingOff = true;
    /// <summary>
    /// originalPosition is the ground start used by take-off and landing; flyingPosition is the
    /// cruise height reached after take-off, which FlyDown returns to.
    /// </summary>
    private Vector3 originalPosition, flyingPosition;
    private int waypointCounter;
    private int searchingWaypointCounter;

    /// <summary>
    /// Defaults to startChecking, the first enum member.
    /// </summary>
    private AvoidingState avoidingState;
    private RaycastHit hit;

    private FlyingObjectStatesController flyingObjectStatesController;
    private float originalDistanceTowardsPlayer;
    private Vector3 firstPositionToEight;
    private bool firstMovementToEight = true;
    private bool getFirstPositionToEight = true;

    /// <summary>
    /// Only canShoot gets the initializer; every other flag here starts false, and startTakingOff
    /// above starts the first behaviour.
    /// </summary>
    private bool startLanding, startMoving, startRotatingToPoint, startCheckingObstacles, startChasingPlayer, startSearching,
        startRotatingToSearchPoint, setParent, startEightMovement, startAttacking, canShoot = true;
    private int attackType;
    private float xValue;
    /// <summary>
    /// States of the climb-over-obstacle cycle run by AvoidObstacles, listed in the order they
    /// normally follow.
    /// </summary>
    private enum AvoidingState
    {
        startChecking,
        foundObstacle,
        passingObstacle,
        aboveObject
    }
    private enum AttackState
    {
        down,
        straight,
        up
    }
    #endregion

    #region Core Methods
    void Start()
    {
        originalPosition = transform.position;
        flyingObjectAnimations = GetComponent<FlyingObjectAnimations>();
        flyingObjectStatesController = GetComponent<FlyingObjectStatesController>();
        // Snapshot of each search waypoint's local offset while they are still children of the
        // helicopter, so SetSearchingWaypointsToOriginalParent can restore the pattern later.
        searchingWaypointsPositionsArray = new Vector3[searchingWaypointsList.Count];
        for (int i = 0; i < searchingWaypointsPositionsArray.Length; i++)
        {
            searchingWaypointsPositionsArray[i] = searchingWaypointsList[i].transform.localPosition;
        }
        xValue = 0;
        // The eight's x (sin t * cos t) peaks at 0.5, so shooting re-arms while it rises past minorXValueForShoot.
        maximumXValueForShoot = 0.5f;
    }

    void Update()
    {
        // The flag is cleared before starting, so take-off is launched once, on the first frame.
        if (startTakingOff)
        {
            startTakingOff = false;
            StartCoroutine("TakeOff");
        }
        if (startLanding)
        {
            startLanding = false;
            StartCoroutine("Landing");
        }
        if (startMoving)
        {
            MoveTowardsWaypoint();
        }
        if (startRotatingToPoint)
        {
            RotateToPoint(waypointsList[waypointCounter].transform.position, false, false);
        }
        if (startCheckingObstacles)
        {
            AvoidObstacles();
        }
        if (startChasingPlayer)
        {
            ChasePlayer();
        }
        if (startSearching)
        {
            SearchPlayer();
        }
        if (startRotatingToSearchPoint)
        {
            RotateToPoint(searchingWaypointsList[searchingWaypointCounter].transform.position, false, true);
        }
        if (setParent)
        {
            setParent = false;
            SetParentToSearchingWaypoints();
        }
        if (startEightMovement)
        {
            EightMovement();
        }
        if (startAttacking)
        {
            StartAttacking();
        }
    }
    #endregion

    #region Flying Methods
    /// <summary>
    /// Climbs with a back tilt until takeOffDistanceLimit above the start; with 5 m/s and a 20 m
    /// limit that takes about 4 s. StopCoroutine called from inside returns normally, so the lines
    /// after it still run once, recording flyingPosition, enabling obstacle checks and notifying
    /// the state controller, and the coroutine does not resume after the following yield.
    /// </summary>
    private IEnumerator TakeOff()
    {
        flyingObjectAnimations.StartBackTilt();
        while (true)
        {
            transform.Translate(Vector3.up * takeOffSpeed * Time.deltaTime);
            yield return new WaitForEndOfFrame();
            if (transform.position.y >= originalPosition.y + takeOffDistanceLimit)
            {
                flyingPosition = transform.position;
                flyingObjectAnimations.StopTilts();  
                StopCoroutine("TakeOff");             
                startCheckingObstacles = true;
                flyingObjectStatesController.SetStartState(true);
            }
        }
    }

    /// <summary>
    /// The height check runs after each step, so the last step can end slightly below the start
    /// height.
    /// </summary>
    private IEnumerator Landing()
    {
        while (true)
        {
            transform.Translate(Vector3.down * landingSpeed * Time.deltaTime);
            yield return new WaitForEndOfFrame();
            if (transform.position.y <= originalPosition.y)
            {
                StopCoroutine("Landing");
            }
        }
    }

    /// <summary>
    /// Climbs with no limit of its own; AvoidObstacles stops it once the forward ray is clear.
    /// </summary>
    private IEnumerator FlyUp()
    {
        while (true)
        {
            transform.Translate(Vector3.up * takeOffSpeed * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Descends to the cruise height recorded by TakeOff after an obstacle has been passed.
    /// </summary>
    private IEnumerator FlyDown()
    {
        while (true)
        {
            transform.Translate(Vector3.down * landingSpeed * Time.deltaTime);
            yield return new WaitForEndOfFrame();
            if (transform.position.y <= flyingPosition.y)
            {
                StopCoroutine("FlyDown");
            }
        }
    }

    /// <summary>
    /// Flies along the helicopter's own forward axis, relying on RotateToPoint to have aimed it.
    /// Within distanceToWaypoint of the current waypoint the index advances, wrapping from the last
    /// back to 0 (with 3 waypoints, 2 becomes 0), and control passes to the rotate phase for the
    /// next one.
    /// </summary>
    private void MoveTowardsWaypoint()
    {
        transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime);

        if (Vector3.SqrMagnitude(waypointsList[waypointCounter].transform.position - transform.position) <= distanceToWaypoint * distanceToWaypoint)
        {
            if (waypointCounter < waypointsList.Count - 1)
            {
                waypointCounter++;
            }
            else
            {
                waypointCounter = 0;
            }
            flyingObjectAnimations.StopTilts();
            startMoving = false;
            startRotatingToPoint = true;
        }
    }

    /// <summary>
    /// Turns a fraction of the remaining angle each frame: with rotationSpeed 2 and a 0.02 s frame,
    /// 4 percent. Chasing flattens the direction so the body only yaws. Under half a degree the
    /// non-search branch clears startRotatingToPoint and sets startMoving, which chase calls also
    /// reach, while the search branch hands over to SearchPlayer; both start a front tilt.
    /// </summary>
    private void RotateToPoint(Vector3 pointPosition, bool chasing, bool searching)
    {
        Vector3 directionToPoint = pointPosition - transform.position;

        if (chasing)
        {
            directionToPoint.y = 0;
        }
        Quaternion targetRotation = Quaternion.LookRotation(directionToPoint);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
        float angleDifference = Quaternion.Angle(transform.rotation, targetRotation);
        if (angleDifference < 0.5f)
        {
            if (!searching)
            {
                startRotatingToPoint = false;
                startMoving = true;
            }
            else
            {
                startRotatingToSearchPoint = false;
                startMoving = false;
                startSearching = true;
            }
            flyingObjectAnimations.StartFrontTilt();
        }

    }

    private void AvoidObstacles()
    {
        Debug.DrawRay(pointToStartDetection.position, pointToStartDetection.transform.forward * rangeToDetect, Color.blue);
        Debug.DrawRay(pointToStartDetection.position, -pointToStartDetection.transform.up * rangeToDetect, Color.blue);

        switch (avoidingState)
        {
            // The forward ray hits something: halt forward flight and climb until it clears.
            case AvoidingState.startChecking:
                if (Physics.Raycast(pointToStartDetection.position, pointToStartDetection.transform.forward, out hit, rangeToDetect, obstaclesLayerMask))
                {
                    startMoving = false;
                    avoidingState = AvoidingState.foundObstacle;
                    StartCoroutine("FlyUp");
                }
                break;

            // Climb until the forward ray no longer hits, then resume forward flight at the new
            // height.
            case AvoidingState.foundObstacle:
                if (!Physics.Raycast(pointToStartDetection.position, pointToStartDetection.transform.forward, out hit, rangeToDetect, obstaclesLayerMask))
                {
                    StopCoroutine("FlyUp");
                    avoidingState = AvoidingState.passingObstacle;
                    startMoving = true;
                }
                break;

            // While passing, a forward hit up to 10 m beyond the normal range restarts checking
            // for a new obstacle; otherwise a hit below means the helicopter is now over the
            // obstacle.
            case AvoidingState.passingObstacle:
                if (Physics.Raycast(pointToStartDetection.position, pointToStartDetection.transform.forward, out hit, rangeToDetect + 10.0f, obstaclesLayerMask))
                {
                    avoidingState = AvoidingState.startChecking;
                }
                else if (Physics.Raycast(pointToStartDetection.position, -pointToStartDetection.transform.up, out hit, rangeToDetect, obstaclesLayerMask))
                {
                    avoidingState = AvoidingState.aboveObject;
                }
                break;

            // Once nothing is below within range, descend to cruise height and go back to watching
            // ahead.
            case AvoidingState.aboveObject:

                Debug.Log("ABove object");

                if (!Physics.Raycast(pointToStartDetection.position, -pointToStartDetection.transform.up, out hit, rangeToDetect, obstaclesLayerMask))
                {
                    StartCoroutine("FlyDown");
                    avoidingState = AvoidingState.startChecking;
                }
                break;
        }
    }

    /// <summary>
    /// Moves forward while steering toward the player's position at the helicopter's own height.
    /// </summary>
    private void ChasePlayer()
    {
        transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime);
        RotateToPoint(playerTransform.position, true, false);
    }

    /// <summary>
    /// Only element 0's parent is checked, so the whole list is treated as moving together. While
    /// still children of the helicopter the waypoints would move with it, so they are detached
    /// first; once detached they stay fixed in the world and are flown through in order with
    /// wrap-around, as in patrol.
    /// </summary>
    private void SearchPlayer()
    {
        if (searchingWaypointsList[0].transform.parent != transform)
        {
            transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime);

            if (Vector3.SqrMagnitude(searchingWaypointsList[searchingWaypointCounter].transform.position - transform.position) <= distanceToWaypoint * distanceToWaypoint)
            {
                if (searchingWaypointCounter < searchingWaypointsList.Count - 1)
                {
                    searchingWaypointCounter++;
                }
                else
                {
                    searchingWaypointCounter = 0;
                }
                flyingObjectAnimations.StopTilts();
                startMoving = false;
                startRotatingToSearchPoint = true;
            }
        }
        else
        {
            SetParentToSearchingWaypoints();
        }
    }

    public Transform GetPlayer()
    {
        return playerTransform;
    }

    /// <summary>
    /// worldPositionStays true freezes the search pattern at the world positions it had around the
    /// helicopter at this moment.
    /// </summary>
    public void SetParentToSearchingWaypoints()
    {
        Debug.Log("PARENTS");
        for (int i = 0; i < searchingWaypointsList.Count; i++)
        {
            searchingWaypointsList[i].transform.SetParent(searchingWaypointsParent, true);
        }
    }

    /// <summary>
    /// Undoes the detachment and restores each local offset from the Start snapshot, so the pattern
    /// follows the helicopter again.
    /// </summary>
    public void SetSearchingWaypointsToOriginalParent()
    {
        for (int i = 0; i < searchingWaypointsList.Count; i++)
        {
            searchingWaypointsList[i].transform.parent = transform;
            searchingWaypointsList[i].transform.localPosition = searchingWaypointsPositionsArray[i];
        }
    }
    #endregion

    #region Attack Methods
    /// <summary>
    /// startMoving is not set here; movement resumes when the rotation toward the current patrol
    /// waypoint finishes.
    /// </summary>
    public void StartFlightState()
    {
        startRotatingToPoint = true;
        startChasingPlayer = false;
        startRotatingToSearchPoint = false;
        startSearching = false;
        startAttacking = false;
    }

    public void StartChaseState()
    {
        startMoving = false;
        startRotatingToPoint = false;
        startChasingPlayer = true;
        startRotatingToSearchPoint = false;
        startSearching = false;
        startAttacking = false;
    }

    /// <summary>
    /// Resets the eight-attack entry flags, so every attack captures a new entry point and flies to
    /// it before orbiting.
    /// </summary>
    public void StartAttackState(int attackType)
    {
        startMoving = false;
        startRotatingToPoint = false;
        startChasingPlayer = false;
        startRotatingToSearchPoint = false;
        startSearching = false;
        this.attackType = attackType;
        startAttacking = true;
        flyingObjectAnimations.StartFrontTilt();
        getFirstPositionToEight = true;
        firstMovementToEight = true;
    }

    /// <summary>
    /// Movement along the search path begins only after RotateToPoint lines up with the current
    /// search waypoint and sets startSearching.
    /// </summary>
    public void StartSearchState()
    {
        startMoving = false;
        startRotatingToPoint = false;
        startChasingPlayer = false;
        startRotatingToSearchPoint = true;
        startAttacking = false;
    }

    /// <summary>
    /// Halts all flag-driven movement, obstacle checks included, and puts the search waypoints back
    /// under the helicopter.
    /// </summary>
    public void StopEverything()
    {
        startMoving = false;
        startRotatingToPoint = false;
        startCheckingObstacles = false;
        startChasingPlayer = false;
        startRotatingToSearchPoint = false;
        startSearching = false;
        startAttacking = false;

        SetSearchingWaypointsToOriginalParent();
    }

    /// <summary>
    /// Type 0 hovers and yaws toward the player; type 1 flies the figure-eight around the player.
    /// Any other value does nothing.
    /// </summary>
    private void StartAttacking()
    {
        switch (attackType)
        {
            case 0:
                Vector3 lookPos = playerTransform.position - transform.position;
                lookPos.y = 0;
                Quaternion rotation = Quaternion.LookRotation(lookPos);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);
                break;

            case 1:
                if (getFirstPositionToEight)
                {
                    getFirstPositionToEight = false;
                    GetFirstPositionToEight();
                }
                EightMovement();
                break;
        }
    }

    /// <summary>
    /// The entry point is the eight's point at the current t, around the player's present position
    /// and at the current height.
    /// </summary>
    private void GetFirstPositionToEight()
    {
        height = transform.position.y;
        firstPositionToEight = new Vector3(Mathf.Sin(t) * Mathf.Cos(t) * size + playerTransform.position.x, height, Mathf.Sin(t) * size + playerTransform.position.z);
    }

    /// <summary>
    /// The curve is x = sin t cos t * size and z = sin t * size around the player, so x swings
    /// twice per z cycle and traces an eight. Example: size 10 and t = pi/4 give offsets x 5 and z
    /// about 7.07. followObject sits offsetFollow further along the curve, and LookAt on it points
    /// the nose along the path.
    /// </summary>
    private void EightMovement()
    {
        height = transform.position.y;
        if (firstMovementToEight)
        {
            FirstMovementToEight();
        }
        else
        {
            t += eightMovementSpeed * Time.deltaTime;
            _trfollowObj = new Vector3(Mathf.Sin(t + offsetFollow) * Mathf.Cos(t + offsetFollow) * size + playerTransform.position.x, height, Mathf.Sin(t + offsetFollow) * size + playerTransform.position.z);
            followObject.position = _trfollowObj;

            _tr = new Vector3(Mathf.Sin(t) * Mathf.Cos(t) * size + playerTransform.position.x, height, Mathf.Sin(t) * size + playerTransform.position.z);
            float lastXValue = xValue;

            xValue = Mathf.Sin(t) * Mathf.Cos(t);

            // Fires at most once per arming: only while x is rising through the band from
            // minorXValueForShoot to 0.5, and only if canShoot, which stays false until
            // SetCanShoot re-arms it. With 0.3 that is while sin 2t is between 0.6 and 1 and
            // increasing.
            if (xValue > minorXValueForShoot && xValue < maximumXValueForShoot && lastXValue< xValue && canShoot)
            {
                canShoot = false;
                flyingObjectStatesController.canShoot = true;
            }

            // Position is set directly, so the helicopter follows the curve exactly instead of
            // translating toward it.
            transform.position = _tr;
            transform.LookAt(followObject);
        }
    }

    /// <summary>
    /// Flies straight at the entry point; within 5 m it switches to the orbit, whose first frame
    /// places the helicopter on the curve.
    /// </summary>
    private void FirstMovementToEight()
    {
        transform.LookAt(firstPositionToEight);
        transform.Translate(Vector3.forward * movementSpeed * Time.deltaTime);
        if (Vector3.Distance(transform.position, firstPositionToEight) <= 5)
        {
            firstMovementToEight = false;
        }
    }

    #endregion

    /// <summary>
    /// Re-arms the eight attack's shot trigger.
    /// </summary>
    public void SetCanShoot(bool value)
    {
        canShoot = value;
    }
}
