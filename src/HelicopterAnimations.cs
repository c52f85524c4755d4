using UnityEngine;
using System.Collections;

public class HelicopterAnimations : MonoBehaviour
{
    [Tooltip("The helicopter object transform, the one that contains the animation")]
    [SerializeField]
    private Transform helicopterTransform;
    [SerializeField]
    [Tooltip("Maximum angle value (degrees) for the front tilt animation (while flying in straight line)")]
    private float frontTiltDegrees;
    [SerializeField]
    [Tooltip("Maximum angle value (degrees) for the back tilt animation (while taking off")]
    private float backTiltDegrees;
    [SerializeField]
    [Tooltip("Maximum angle value (degrees) for the sides tilt animation (while moving left or right")]
    private float sidesTiltDegrees;
    
    private bool frontTilt;
    private bool backTilt;
    private bool leftTilt;
    private bool rightTilt;

    /// <summary>
    /// If the helicopter transform is not been setted, it looks for the helicopter
    /// with animation in the scene.
    /// </summary>
    void Start()
    {
        if (!helicopterTransform)
        {
            helicopterTransform = GameObject.Find("Helicopter_anim").transform;
        }
    }
    
    /// <summary>
    /// This start a coroutine that makes the helicopter do a tilt animation to the front (when flying in a straight line)
    /// </summary>
    public void StartFrontTilt()
    {
        StartCoroutine("FrontTilt");
    }
    
    /// <summary>
    /// This start a coroutine that makes the helicopter do a tilt animation to the back (when taking fff)
    /// </summary>
    public void StartBackTilt()
    {
        StartCoroutine("BackTilt");
    }

    /// <summary>
    /// This start a coroutine that makes the helicopter do a tilt animation to the left side (when going to the left)
    /// </summary>
    public void StartLeftTilt()
    {
        StartCoroutine("LeftTilt");
    }
    
    /// <summary>
    /// This start a coroutine that makes the helicopter do a tilt animation to the right side (when going to the right)
    /// </summary>
    public void StartRightTilt()
    {
        StartCoroutine("RightTilt");
    }
    
    /// <summary>
    /// This starts a coroutine that makes the helicopter return to its original position 
    /// (everything to 0 degrees), ths should be used when the helicopter is doing something that
    /// fires up the tilt bool variables, and then you have to stop the tilts and return to the original
    /// position
    /// </summary>
    public void StopTilts()
    {
        StopAllCoroutines();
        StartCoroutine("ReturnToOriginalRotation");
    }

    /// <summary>
    /// This makes the helicopter do a tilt to the back by using the equivalent
    /// for 360 degrees and going down to the maximun tilt setted previously in the
    /// editor. When it reaches the tilt represented by the 360 degrees variable
    /// it stops the animation.
    /// </summary>
    /// <returns>Indicates to end of frame as any other coroutne, the decremental for the 360 degrees value is being done here</returns>
    private IEnumerator BackTilt()
    {
        int counter = 360;
        backTilt = true;
        Vector3 vehicleEulerAngles = helicopterTransform.eulerAngles;
        while(true)
        {
            helicopterTransform.eulerAngles = new Vector3(counter, vehicleEulerAngles.y, vehicleEulerAngles.z);
            if (counter <= 360-backTiltDegrees)
                StopCoroutine("BackTilt");
            else
                counter--;
        yield return new WaitForEndOfFrame();
        }
        
    }

    /// <summary>
    /// This makes the helicopter do a tilt to the front by using the value 0 degrees and going up to the 
    /// maximun tilt setted previously in the editor. When it reaches the tilt represented by the 360 
    /// degrees variable it stops the animation.
    /// </summary>
    /// <returns>Indicates to end of frame as any other coroutne, the incremental for the 360 degrees value is being done here</returns>
    private IEnumerator FrontTilt()
    {
        int counter = 0;
        frontTilt = true;
        while(true)
        {
            helicopterTransform.eulerAngles = new Vector3(counter, helicopterTransform.eulerAngles.y, helicopterTransform.eulerAngles.z);
            if(counter >= frontTiltDegrees)
                StopCoroutine("FrontTilt");
            else
                counter++;
        yield return new WaitForEndOfFrame();
        }
        
    }

    /// <summary>
    /// This makes the helicopter do a tilt to the left side by using the value 0 degrees and going up to the 
    /// maximun tilt setted previously in the editor (the maximun for both sides is the same). In this case
    /// the tilt is made over its z axis. When it reaches the tilt represented by the 360 degrees 
    /// variable it stops the animation.
    /// </summary>
    /// <returns>Indicates to end of frame as any other coroutne, the incremental for the 360 degrees value is being done here</returns>
    private IEnumerator LeftTilt()
    {
        int counter = 0;
        leftTilt = true;
        while(true)
        {
            helicopterTransform.eulerAngles = new Vector3(helicopterTransform.eulerAngles.x, helicopterTransform.eulerAngles.y, counter);
            if(counter >= sidesTiltDegrees)
                StopCoroutine("LeftTilt");
            else
                counter++;
        yield return new WaitForEndOfFrame();
        }
        
    }

    /// <summary>
    /// This makes the helicopter do a tilt to the right side by using the equivalent
    /// for 360 degrees and going down to the maximun tilt setted previously in the
    /// editor (the maximun for both sides is the same). In this case
    /// the tilt is made over its z axis. When it reaches the tilt represented by the 360 
    /// degrees variable it stops the animation.
    /// </summary>
    /// <returns>Indicates to end of frame as any other coroutne, the incremental for the 360 degrees value is being done here</returns>
    private IEnumerator RightTilt()
    {
        int counter = 360;
        rightTilt = true;
        while(true)
        {
            helicopterTransform.eulerAngles = new Vector3(helicopterTransform.eulerAngles.x, helicopterTransform.eulerAngles.y, counter);
            if(counter <= 360f-sidesTiltDegrees)
                StopCoroutine("RightTilt");
            else
                counter--;
        yield return new WaitForEndOfFrame();
        }
        
    }
    
    /// <summary>
    /// This corountines is used to respectively decrease or increment the angle of the helicopter, if the tilt is 
    /// front or back decreases in angle to 0 degrees, if it is left or right the angle is incremented it until it
    /// gets to 0 degrees.
    /// </summary>
    /// <returns>Indicates to end of frame as any other coroutne, the local variables angles are were the increment or decrements are being done.</returns>
    private IEnumerator ReturnToOriginalRotation()
    {
        bool stopX = false;
        bool stopY = false;
        bool stopZ = false;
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
    /// Returns the value of the front tilt degrees
    /// </summary>
    /// <returns>Returns the value of the front tilt degrees</returns>
    public float GetFrontTiltDegrees()
    {
        return frontTiltDegrees;
    }
    
    /// <summary>
    /// Sets the default maximum degrees for the front, back and sides tilts.
    /// </summary>
    public void SetUpHelicopterAnimations(){
        frontTiltDegrees = 20;
        backTiltDegrees = 12;
        sidesTiltDegrees = 12;
    }
}
