/*
 * Runs a three-stage aim-and-throw of a rigidbody disk and reports how far it lands. Each frame
 * Update sweeps vertical, sideways and force values back and forth and moves the disk to preview
 * the stage set by StopCounter. Each Throw call freezes one sweep and advances the stage, and the
 * third call launches the disk with the frozen values. Afterwards Update writes the disk's
 * horizontal distance into the static Score, which ScoreScript displays.
 */
using UnityEngine;

public class DiskLaunsh : MonoBehaviour
{
    public float UppDownValue = 500;
    public float LeftRightValue = 500;
    public float ForceValue = 500;

    public int i = 0;
    public int j = 1;
    public int LRChange = 1;
    public int UDChange = 1;

    /// <summary>
    /// Stage counter: 1 aims vertically, 2 sideways, 3 sets force, and 4 or more means thrown and
    /// scoring.
    /// </summary>
    public int StopCounter = 1;

    public int FChange = 1;

    public Rigidbody rb;

    public bool inWindZone = false;
    public GameObject windZone;

    public float fOscUD;
    public float fOscLR;
    public float fOscF;

    public static float Score;
    public float ScoreX;
    public float ScoreZ;

    private TMPro.TextMeshProUGUI textMesh;




    
    // Start is called before the first frame update
    void Start()
    {


        transform.position = new Vector3(20, 2, 00);
        rb = GetComponent<Rigidbody>();

        textMesh = GetComponent<TMPro.TextMeshProUGUI>();

        Reset();
    }

    // Update is called once per frame
    void Update()
    {

        // The bound is checked before the step, so the value overshoots by up to one step before
        // turning back; Throw freezes it by setting LRChange to 0.
        if (LeftRightValue < -333 || LeftRightValue > 333)
        {
            LRChange *= -1;
        }
        LeftRightValue -= 5 * LRChange;




        if (UppDownValue < -500 || UppDownValue > 500)
        {
            UDChange *= -1;
        }
        UppDownValue -= 9 * UDChange;

        
        // After Reset, 1 minus 6 gives -5 on the first frame, then the flip sends it back up
        // toward 800.
        if (ForceValue < 1 || ForceValue > 800)
        {
            FChange *= -1;
        }
        ForceValue -= 6 * FChange;



        if (StopCounter == 1)
        {


            // Maps the sweep onto a height: -500 gives 1 and 500 gives 3.5.
            fOscUD = (UppDownValue + 500) / 400 + 1;

            
            transform.position = new Vector3(17, fOscUD, 00);
        }
        if (StopCounter == 2)
        {
            fOscLR = (LeftRightValue + 333) / 400 + 17;

            transform.position = new Vector3(fOscLR, fOscUD, 00);
        }
        if (StopCounter == 3)
        {
            fOscF = ForceValue / 100;

            

            transform.position = new Vector3(fOscLR, fOscUD, fOscF);
        }

        if (StopCounter >= 4)
        {
            ScoreZ = rb.transform.position.z;

            ScoreX = rb.transform.position.x;

            // Distance from the world origin in the XZ plane, e.g. x 17 and z 8 give about 18.8.
            Score = Mathf.Sqrt(Mathf.Pow(ScoreX, 2) + Mathf.Pow(ScoreZ, 2));
        }


    }


    void FixedUpdate()
    {

        
            // Wind is applied every physics step while inside a zone; OnTriggerExit clears only
            // the flag and leaves windZone set.
            if (inWindZone)
            rb.AddForce(windZone.GetComponent<WindArea>().direction * windZone.GetComponent<WindArea>().strenght);
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "WindArea")
        {
            windZone = coll.gameObject;
            inWindZone = true;
        }
        
    }
    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.tag == "WindArea")
        {
            inWindZone = false;
        }

    }



    public void Throw()
    {

        
        if (StopCounter == 1)
        {
            UDChange = 0;

        }
        if (StopCounter == 2)
        {
            LRChange = 0;
        }
        if (StopCounter == 3)
        {
            
            FChange = 0;

            // i stops a second launch until Reset clears it.
            if (i < 1)
            {
                rb.velocity = new Vector3(0, 0, 0);
                transform.position = new Vector3(17, 2, 00);

                // The frozen sweep values become the x, y and z force components.
                rb.AddForce(LeftRightValue, UppDownValue, ForceValue);

                

                rb.useGravity = true;
                i++;
            }
        }
  

        // After the third call this reaches 4, so Update stops placing the disk and starts
        // scoring.
        StopCounter += 1;
    }

    public void Reset()
    {

        transform.position = new Vector3(17, 2, 00);
        rb.velocity = new Vector3(0, 0, 0);
        rb.angularVelocity = new Vector3(0, 0, 0);
        // Rotate is relative, so each Reset turns the disk a further 90 and 90 degrees.
        rb.transform.Rotate(90, 90, 0);
        rb.useGravity = false;
        inWindZone = false;
        i = 0;
        StopCounter = 1;
        LRChange = 1;
        UDChange = 1;
        FChange = 1;
        UppDownValue = 1;
        LeftRightValue = 1;
        ForceValue = 1;

        Score = 0;


    }

    /// <summary>
    /// The slider callbacks overwrite a sweep value, and the sweep carries on from it unless that
    /// stage is frozen.
    /// </summary>
    public void sliderChanged(float newValue)
    {
        UppDownValue = newValue;


        Debug.Log("Upp angle is: " + UppDownValue.ToString());

        Debug.Log("New value: " + newValue.ToString());
    }

    public void forceSliderChanged(float newValue)
    {
        ForceValue = newValue;
    }

    public void lrSliderChanged(float newValue)
    {
        LeftRightValue = newValue;
    }

   private void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint c in collision.contacts)
        {
            // Draws each contact normal for a single frame in the Scene view.
            Debug.DrawRay(c.point, c.normal, Color.white);
        }
    }
}
