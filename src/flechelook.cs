/*
 * Turns this UI arrow each frame toward easy.me.objend as seen from easy.me.iam, and hides the
 * image while either one is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class flechelook : MonoBehaviour {

    public RectTransform rec;
    public Image img;
	void Start () {

        rec = gameObject.GetComponent<RectTransform>();
         img = gameObject.GetComponent<Image>();
    }
	
	void LateUpdate () {
        if (easy.me.objend && easy.me.iam != null) { 


        Vector3 angles = rec.eulerAngles;


        Vector3 goalPosition = easy.me.objend.transform.position;
        
        Vector3 relativeGoal = easy.me.iam.transform.InverseTransformPoint(goalPosition);
        // The goal is measured in iam's local space. Atan2(x, z) is 0 straight ahead and 90 to the
        // right, and it is negated before becoming the z rotation.
        float angle = Mathf.Atan2(relativeGoal.x, relativeGoal.z)* Mathf.Rad2Deg;

        angles.z = -angle;

            rec.eulerAngles = angles;
            img.enabled = true;
        } else
        {
            img.enabled = false;
        }
        }
}
