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


        Vector3 ad = rec.eulerAngles;


        Vector3 spawnPosition = easy.me.objend.transform.position;
        
        Vector3 relativGoTargetVector = easy.me.iam.transform.InverseTransformPoint(spawnPosition);
        float angle = Mathf.Atan2(relativGoTargetVector.x, relativGoTargetVector.z)* Mathf.Rad2Deg;

        ad .z = -angle;

            rec.eulerAngles = ad;
            img.enabled = true;
        } else
        {
            img.enabled = false;
        }
        }
}
