/*
 * Animates the tilt of a child model by stepping its Euler angles one degree per frame in
 * coroutines: pitch forward for straight flight, pitch back for take-off, and roll to either side.
 * Each tilt sets a flag recording its direction, and StopTilts cancels whatever is running and
 * starts ReturnToOriginalRotation, which uses those flags to step the angles back toward zero and
 * then clears them. Steps are per frame, not per second, so tilt speed depends on frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlyingObjectAnimations : MonoBehaviour
{
    [Tooltip("The helicopter object transform, the one that contains the animation")]
    [SerializeField] private Transform helicopterTransform;
    [Tooltip("Maximum angle value (degrees) for the front tilt animation (while flying in straight line)")]
    [SerializeField] private float frontTiltDegrees;
    [Tooltip("Maximum angle value (degrees) for the back tilt animation (while taking off")]
    [SerializeField] private float backTiltDegrees;
    [Tooltip("Maximum angle value (degrees) for the sides tilt animation (while moving left or right")]
    [SerializeField] private float sidesTiltDegrees;

    /// <summary>
    /// Tilts applied since the last full return; they choose the direction ReturnToOriginalRotation
    /// steps each axis.
    /// </summary>
    private bool frontTilt, backTilt, leftTilt, rightTilt;
    /// <summary>
    /// One-shot requests consumed by Update, each cleared before its coroutine starts.
    /// </summary>
    private bool startFrontTilt, startBackTilt, startLeftTilt, startRightTilt, returnToOriginalRotation;

    void Update()
    {
        if (startFrontTilt)
        {
            startFrontTilt = false;
            StartCoroutine("FrontTilt");
        }
        if (startBackTilt)
        {
            startBackTilt = false;
            StartCoroutine("BackTilt");
        }
        if (startLeftTilt)
        {
            startLeftTilt = false;
            StartCoroutine("LeftTilt");
        }
        if (startRightTilt)
        {
            startRightTilt = false;
            StartCoroutine("RightTilt");
        }
        if(returnToOriginalRotation)
        {
            returnToOriginalRotation = false;
            StartCoroutine("ReturnToOriginalRotation");
        }
    }

    public void StartFrontTilt()
    {
        StartCoroutine("FrontTilt");
    }
    public void StartBackTilt()
    {
        StartCoroutine("BackTilt");
    }
    public void StartLeftTilt()
    {
        StartCoroutine("LeftTilt");
    }
    public void StartRightTilt()
    {
        StartCoroutine("RightTilt");
    }
    /// <summary>
    /// StopAllCoroutines affects only coroutines on this component, so the movement controller's
    /// climbs and descents keep running.
    /// </summary>
    public void StopTilts()
    {
        StopAllCoroutines();
        StartCoroutine("ReturnToOriginalRotation");
    }


    /// <summary>
    /// Counts pitch down from 360 to 360 minus backTiltDegrees, the nose-up side; 15 degrees goes
    /// from 360 to 345 in 15 frames. Yaw and roll are read once at the start, so yaw changes during
    /// the tilt are overwritten.
    /// </summary>
    IEnumerator BackTilt()
    {
        int counter = 360;
        backTilt = true;
        Vector3 vehicleEulerAngles = helicopterTransform.eulerAngles;

        while (true)
        {
            helicopterTransform.eulerAngles = new Vector3(counter, vehicleEulerAngles.y, vehicleEulerAngles.z);

            if (counter <= (360f - backTiltDegrees))
            {
                StopCoroutine("BackTilt");
            }
            else
            {
                counter--;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    
    /// <summary>
    /// Reads yaw and roll again every frame, unlike BackTilt, so turning while tilting is kept.
    /// </summary>
    IEnumerator FrontTilt()
    {
        int counter = 0;
        frontTilt = true;

        while (true)
        {
            helicopterTransform.eulerAngles = new Vector3(counter, helicopterTransform.eulerAngles.y, helicopterTransform.eulerAngles.z);

            if (counter >= frontTiltDegrees)
            {
                StopCoroutine("FrontTilt");
            }
            else
            {
                counter++;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator LeftTilt()
    {
        int counter = 0;
        leftTilt = true;

        while (true)
        {
            helicopterTransform.eulerAngles = new Vector3(helicopterTransform.eulerAngles.x, helicopterTransform.eulerAngles.y, counter);

            if (counter >= sidesTiltDegrees)
            {
                StopCoroutine("LeftTilt");
            }
            else
            {
                counter++;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    
    /// <summary>
    /// Mirrors LeftTilt by counting down from 360, giving roll to the opposite side.
    /// </summary>
    IEnumerator RightTilt()
    {
        int counter = 360;
        rightTilt = true;

        while (true)
        {
            helicopterTransform.eulerAngles = new Vector3(helicopterTransform.eulerAngles.x, helicopterTransform.eulerAngles.y, counter);

            if (counter <= (360f - sidesTiltDegrees))
            {
                StopCoroutine("RightTilt");
            }
            else
            {
                counter--;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    
    /// <summary>
    /// Euler angles read back in 0 to 360, so a back tilt near 345 is stepped up toward 360, where
    /// it wraps to near 0. Any axis at or below 1 degree is snapped to 0 and marked done; the flags
    /// clear and the coroutine ends once pitch and roll are both done.
    /// </summary>
    IEnumerator ReturnToOriginalRotation()
    {
        bool stopX = false, stopY = false, stopZ = false;

        while (true)
        {
            Vector3 currentAngles = helicopterTransform.eulerAngles;
            if (currentAngles.x > 1 && frontTilt)
            {
                currentAngles.x--;
            }
            else if (currentAngles.x > 1 && backTilt)
            {
                currentAngles.x++;
            }
            else
            {
                stopX = true;
                currentAngles.x = 0;
            }

            if (currentAngles.z > 1 && leftTilt)
            {
                currentAngles.z--;
            }
            else if (currentAngles.z > 1 && rightTilt)
            {
                currentAngles.z++;
            }
            else
            {
                stopZ = true;
                currentAngles.z = 0;
            }
            helicopterTransform.eulerAngles = currentAngles;

            if (stopX && stopZ)
            {
                frontTilt = false;
                backTilt = false;
                leftTilt = false;
                rightTilt = false;

                StopCoroutine("ReturnToOriginalRotation");
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Read by FlyingObjectAttack to subtract the body's forward pitch from the turret angle.
    /// </summary>
    public float GetFrontTiltDegrees()
    {
        return frontTiltDegrees;
    }
}
