/*
 * Pins the left hand's IK goal to LHandPos1 on each IK pass, weighted by the animator's
 * LHandWeight float parameter.
 */
using UnityEngine;

public class IKScript : MonoBehaviour {
    
    public Animator animator;
    public Transform LHandPos1;
    public float LHandWeight;
	
	void Start() 
    {
		animator = GetComponent<Animator>();
	}
	
	void OnAnimatorIK(int layerIndex) 
    {
        LHandWeight = animator.GetFloat("LHandWeight");
        
        animator.SetIKPosition(AvatarIKGoal.LeftHand, LHandPos1.position);			
        animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, LHandWeight);
	}    
}
