/*
 * Draws a minimap radar on dynamic levels with one UI blip per enemy from EnemyManager and,
 * optionally, one per tank or helicopter. Each blip is tied to its world target through
 * NavBlipReference and holds an arrow child. WorkTheRadar builds the blips once and starts
 * CheckHeight. Then, every frame, it rotates the radar or the compass with the player's yaw and
 * lets UpdateNav move, clamp or hide blips. CheckHeight periodically swaps a blip for an up or
 * down arrow when its target is far above or below the player. Start, OnLevelWasLoaded and
 * OnEnable each clear old children before setting the radar up again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewRadarScript : MonoBehaviour
{
    private bool firstTime = true;

    private FPSPlayer player;
    private EnemyManager enemyManager;
    private GameObject vehicleManager;

    /// <summary>
    /// distance is the radar radius in world units; UpdateNav and the Draw methods compare squared
    /// distances against distance * distance.
    /// </summary>
    [Header("Radar properties")]
    [SerializeField]
    private int distance;
    /// <summary>
    /// When true, the whole radar turns with the player; when false, only navCompass turns,
    /// opposite to the player's yaw.
    /// </summary>
    [SerializeField]
    private bool mapRotation;
    /// <summary>
    /// Copied to each blip's m_EdgeMode, which keeps out-of-range targets visible, pinned to the
    /// radar edge.
    /// </summary>
    [SerializeField]
    private bool shouldEdge;

    [SerializeField]
    private Sprite navSprites;
    [SerializeField]
    private Image navCompass;
    [SerializeField]
    private Image navRadar;

    /// <summary>
    /// timeForChecking is the number of seconds between CheckHeight passes.
    /// </summary>
    [Header("Heights check")]
    [SerializeField]
    private float timeForChecking;
    /// <summary>
    /// Vertical distance above or below the player beyond which a blip shows an arrow instead of
    /// its own image.
    /// </summary>
    [SerializeField]
    private float heightToCheck;
    [SerializeField]
    private Color upArrowColor;
    [SerializeField]
    private Color downArrowColor;
    [SerializeField]
    private Sprite upArrow;
    [SerializeField]
    private Sprite downArrow;
    [SerializeField]
    private float arrowsSize;

    [Header("Special enemies")]
    [SerializeField]
    public bool hasSpecialEnemy;
    [SerializeField]
    private Color specialEnemyColor;
    [SerializeField]
    private Color specialUpArrowColor;
    [SerializeField]
    private Color specialDownArrowColor;
    [SerializeField]
    private float specialArrowSize;

    private Transform[] vehicleChildren;
    /// <summary>
    /// Holds only the transforms named Tank or NPC-Helicopter found under NPCVehicles.
    /// </summary>
    private List<Transform> vehicles;

    private Transform enemy;
    private Transform vehicle;

    public int Distance {
        set { distance = value; }
        get { return distance; }
    }

    void Start ()
    {
        // Shorter names cannot hold the character tested below, so the radar stays idle.
        if (SceneManagement.Name.Length < 6)
            return;

        // The test is that the sixth character is a digit; Tutorial passes by name.
        if (char.IsNumber (SceneManagement.Name [5]) || SceneManagement.Name == "Tutorial") {	// This radar is intented to work only on dynamic maps
            ClearRadar ();
            // Stops any WorkTheRadar and CheckHeight loops still running, so the new loop is the
            // only one.
            StopAllCoroutines ();
            player = Locator.Get<FPSPlayer> ();
            enemyManager = Locator.Get<EnemyManager> ();

            if (hasSpecialEnemy) {
                vehicles = new List<Transform> ();
                vehicleManager = GameObject.Find ("NPCVehicles");
                // GetComponentsInChildren also returns the NPCVehicles transform itself and deeper
                // descendants, hence the filter by exact name.
                vehicleChildren = vehicleManager.GetComponentsInChildren<Transform> ();
                for (int i = 0; i < vehicleChildren.Length; i++) {
                    if (vehicleChildren [i].name == "Tank" || vehicleChildren [i].name == "NPC-Helicopter") {
                        vehicles.Add (vehicleChildren [i]);
                    }
                }
            }

            // Without both the player and the enemy manager the loop is not started, since every
            // step reads them.
            if (player && enemyManager) {
                StartCoroutine ("WorkTheRadar");
            }
        }	
	}

    /// <summary>
    /// Repeats the Start setup after a scene load, so the blips match that scene's enemies.
    /// </summary>
    void OnLevelWasLoaded(int level) {
        if (SceneManagement.Name.Length < 6)
            return;

        if (char.IsNumber (SceneManagement.Name [5]) || SceneManagement.Name == "Tutorial") {	// This radar is intented to work only on dynamic maps
            ClearRadar ();
            StopAllCoroutines ();
            player = Locator.Get<FPSPlayer> ();
            enemyManager = Locator.Get<EnemyManager> ();

            if (hasSpecialEnemy) {
                vehicles = new List<Transform> ();
                vehicleManager = GameObject.Find ("NPCVehicles");
                vehicleChildren = vehicleManager.GetComponentsInChildren<Transform> ();
                for (int i = 0; i < vehicleChildren.Length; i++) {
                    if (vehicleChildren [i].name == "Tank" || vehicleChildren [i].name == "NPC-Helicopter") {
                        vehicles.Add (vehicleChildren [i]);
                    }
                }
            }

            if (player && enemyManager) {
                StartCoroutine ("WorkTheRadar");
            }
        }
    }

    /// <summary>
    /// Unlike Start, only the digit test is applied here, and existing player and enemy manager
    /// references are reused if still valid.
    /// </summary>
    void OnEnable () {
        if (!firstTime)
            ClearRadar ();

        if (SceneManagement.Name.Length < 6)
            return;

        if (char.IsNumber (SceneManagement.Name [5])) {	// This radar is intented to work only on dynamic maps
            ClearRadar ();
            if (!player) {
                player = Locator.Get<FPSPlayer> ();
            }

            if (!enemyManager) {
                enemyManager = Locator.Get<EnemyManager> ();
            }

            if (player && enemyManager) {
                StartCoroutine ("WorkTheRadar");
            }
        }
	}

    /// <summary>
    /// Destroy is deferred to the end of the frame, so children keep their indices while this loop
    /// runs.
    /// </summary>
    private void ClearRadar () {
        for (int i = 0; i < transform.childCount; i++)
            Destroy (transform.GetChild (i).gameObject);
    }

    IEnumerator WorkTheRadar () {
        // Blips are built before CheckHeight starts, since CheckHeight expects each blip to have
        // an arrow as child 0.
        DrawNav ();
        if (hasSpecialEnemy) {
            DrawSpecialNav ();
        }

        StartCoroutine ("CheckHeight");

        while (true) {
            if (mapRotation) {
                // Yaw goes into z because the radar is a UI element turning in screen space.
                Vector3 _Rotate = new Vector3 (0, 0, player.transform.eulerAngles.y);
                transform.eulerAngles = _Rotate;
            } else {
                Vector3 _Rotate = new Vector3 (0, 0, -player.transform.eulerAngles.y);
                navCompass.transform.eulerAngles = _Rotate;
            }

            UpdateNav ();
            // Yielding 0 resumes on the next frame, so blips are repositioned every frame.
            yield return 0;
        }
    }

    IEnumerator CheckHeight () {
        while (true) {
            // The wait comes first, so the first check happens timeForChecking seconds after the
            // radar starts.
            yield return new WaitForSeconds (timeForChecking);
            int radarChildCount = navRadar.transform.childCount;
            for (int i = 0; i < radarChildCount; i++) {
                Transform radarChild = navRadar.transform.GetChild (i);
                // Each child of navRadar must carry NavBlipReference and an arrow as child 0, as
                // DrawNav and DrawSpecialNav create them.
                Transform radarChildPosition = radarChild.GetComponent<NavBlipReference> ().m_NavBlipReference;

                Transform childAux = radarChild.GetChild (0);

                if (radarChildPosition) {
                    // With heightToCheck 5 and the player at y 10, a target above 15 gets the up
                    // arrow, one below 5 gets the down arrow, and anything between shows the plain
                    // blip.
                    if (radarChildPosition.position.y > player.transform.position.y + heightToCheck) {
                        radarChild.gameObject.GetComponent<Image> ().enabled = false;

                        childAux.GetComponent<Image> ().sprite = upArrow;
                        // Vehicle blips are recognised by their name, which DrawSpecialNav builds
                        // from the vehicle's GameObject.
                        if (radarChild.name.Contains("Tank") || radarChild.name.Contains("Helicopter")) {
                            childAux.localScale = new Vector3 (specialArrowSize, specialArrowSize, specialArrowSize);
                            childAux.GetComponent<Image> ().color = specialUpArrowColor;
                        } else {
                            childAux.localScale = new Vector3 (arrowsSize, arrowsSize, arrowsSize);
                            childAux.GetComponent<Image> ().color = upArrowColor;
                        }
                        childAux.gameObject.SetActive (true);
                    } else if (radarChildPosition.position.y < player.transform.position.y - heightToCheck) {
                        radarChild.gameObject.GetComponent<Image> ().enabled = false;

                        childAux.GetComponent<Image> ().sprite = downArrow;
                        if (radarChild.name.Contains("Tank") || radarChild.name.Contains("Helicopter")) {
                            childAux.localScale = new Vector3 (specialArrowSize, specialArrowSize, specialArrowSize);
                            childAux.GetComponent<Image> ().color = specialDownArrowColor;
                        } else {
                            childAux.localScale = new Vector3 (arrowsSize, arrowsSize, arrowsSize);
                            childAux.GetComponent<Image> ().color = downArrowColor;
                        }
                        childAux.gameObject.SetActive (true);
                    } else {
                        radarChild.gameObject.GetComponent<Image> ().enabled = true;
                        childAux.gameObject.SetActive (false);
                    }
                }
            }
        }
    }

    void UpdateNav () {
        Transform radarChild;
        int radarChildCount = navRadar.transform.childCount;
        for (int i = 0; i < radarChildCount; i++) {	// Unity Team recommends not to use Transform.childCount in a loop, so it is stored it in a variable so it won't be called many times
            radarChild = navRadar.transform.GetChild (i);
            Transform radarChildPosition = radarChild.GetComponent<NavBlipReference> ().m_NavBlipReference;

            if (radarChildPosition) {
                // Resets the blip's world rotation to identity, so it does not turn along with the
                // radar.
                radarChild.transform.rotation = Quaternion.LookRotation (Vector3.forward);
                // The squared distance avoids a square root and uses the full 3D offset, height
                // included. With distance 50, a target offset by (30, 0, 40) gives 2500 and is
                // still inside.
                if (Vector3.SqrMagnitude (radarChildPosition.position - player.transform.position) <= distance * distance) {	// If it's the content of the radar
                    if (!radarChild.gameObject.activeSelf) {
                        radarChild.gameObject.SetActive (true);
                    }
                    radarChild.localPosition = GetNavPosition (radarChild.GetComponent<NavBlipReference> ().m_NavBlipReference.position);
                } else if (radarChild.GetComponent<NavBlipReference> ().m_EdgeMode) {	// if the 'porition' is out of the distance border
                    radarChild.gameObject.SetActive (true);
                    radarChild.localPosition = GetNavPosition (radarChild.GetComponent<NavBlipReference> ().m_NavBlipReference.position);
                    // Pins the blip to the radar edge in its own direction: an offset of (60, 80)
                    // with distance 50 becomes (30, 40).
                    radarChild.localPosition = radarChild.localPosition.normalized * distance;
                } else if (radarChild.gameObject.activeSelf) {	// If it's away from the radar
                    radarChild.gameObject.SetActive (false);
                }
            } else {
                // A blip whose target has been destroyed is hidden but not removed.
                if (radarChild.gameObject.activeSelf) {	// If it's away from the radar
                    radarChild.gameObject.SetActive (false);
                }
            }
        }
    }
	
    void DrawNav () {
        // Children and the indexer come from EnemyManager; null entries are skipped.
        int enemyCount = enemyManager.Children;
        for (int i = 0; i < enemyCount; i++) {
            enemy = enemyManager[i];
            if (!enemy)
                continue;

            GameObject navBlip = new GameObject ();
            navBlip.name = "NavMesh_" + enemy.gameObject;
            navBlip.transform.parent = navRadar.transform;
            // Enemy blips use scale 0.05, half the vehicle blip scale.
            navBlip.transform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
            navBlip.transform.localPosition = GetNavPosition (enemy.position);
            navBlip.AddComponent<Image> ().sprite = navSprites;

            navBlip.AddComponent<NavBlipReference> ().m_NavBlipReference = enemy;

            if (shouldEdge) {
                navBlip.GetComponent<NavBlipReference> ().m_EdgeMode = true;
            } else {
                navBlip.GetComponent<NavBlipReference> ().m_EdgeMode = false;
            }

            // Targets already beyond the radius start hidden; UpdateNav shows them when they come
            // closer, or pins them at once in edge mode.
            if (Vector3.SqrMagnitude (player.transform.position - enemy.position) > distance * distance) {
                navBlip.SetActive (false);
            }

            // The arrow becomes child 0 and stays hidden until CheckHeight finds the target far
            // above or below the player.
            GameObject arrow = new GameObject();
            arrow.name = "Arrow";
            arrow.transform.parent = navBlip.transform;
            arrow.transform.localScale = new Vector3 (arrowsSize, arrowsSize, arrowsSize);
            arrow.transform.localPosition = Vector3.zero;
            arrow.transform.localEulerAngles = Vector3.zero;

            arrow.AddComponent<Image> ().sprite = upArrow;
            arrow.GetComponent<Image> ().color = upArrowColor;
            arrow.SetActive (false);
        }
    }

    void DrawSpecialNav () {
        if (vehicles != null && vehicles.Count > 0) {
            for (int i = 0; i < vehicles.Count; i++) {
                vehicle = vehicles [i];
                // Inactive vehicles and any transform named WayPoints get no blip. Blips are drawn
                // only when the loop starts, so a vehicle inactive at that point never gets one
                // later.
                if (vehicle && vehicle.gameObject.activeInHierarchy && vehicle.gameObject.name != "WayPoints") {

                    GameObject navBlip = new GameObject ();
                    navBlip.name = "NavMesh_" + vehicle.gameObject;
                    navBlip.transform.parent = navRadar.transform;
                    navBlip.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
                    navBlip.transform.localPosition = GetNavPosition (vehicle.position);
                    navBlip.AddComponent<Image> ().sprite = navSprites;
                    navBlip.GetComponent<Image> ().color = specialEnemyColor;

                    navBlip.AddComponent<NavBlipReference> ().m_NavBlipReference = vehicle;

                    if (shouldEdge) {
                        navBlip.GetComponent<NavBlipReference> ().m_EdgeMode = true;
                    } else {
                        navBlip.GetComponent<NavBlipReference> ().m_EdgeMode = false;
                    }

                    if (Vector3.SqrMagnitude (player.transform.position - vehicle.position) > distance * distance) {
                        navBlip.SetActive (false);
                    }

                    GameObject arrow = new GameObject ();
                    arrow.name = "Arrow";
                    arrow.transform.parent = navBlip.transform;
                    arrow.transform.localScale = new Vector3 (specialArrowSize, specialArrowSize, specialArrowSize);
                    arrow.transform.localPosition = Vector3.zero;
                    arrow.transform.localEulerAngles = Vector3.zero;

                    arrow.AddComponent<Image> ().sprite = upArrow;
                    arrow.GetComponent<Image> ().color = specialUpArrowColor;
                    arrow.SetActive (false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the target's horizontal offset from the player, with world x and z becoming radar x
    /// and y and height dropped. A target at (12, 7, -4) with the player at (10, 0, 0) maps to (2,
    /// -4).
    /// </summary>
    Vector2 GetNavPosition(Vector3 position) {
        Vector3 navPos = position - player.transform.position;
        Vector2 pos = new Vector2 (navPos.x, navPos.z);
        return pos;
    }
}
