using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Chases the object tagged "Player" once it is within SeeDistance and stops to attack within
/// AttackDistance; AttackDistance should stay below SeeDistance or it never walks.
/// </summary>
public class AI : MonoBehaviour {

public float SeeDistance; //How far the enemy sees you
public float AttackDistance; //The distance to attack
private Transform target; //The target
public NavMeshAgent ai; //Enemy

public AnimationClip Idle;
public AnimationClip Walk;
public AnimationClip Attack;

	void Start () {
	
	
	// Start needs an object tagged "Player" in the scene, or Update fails on a null target.
	target = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform> ();
    ai = GetComponent<NavMeshAgent> ();
	}
	
	void Update () {
	if (Vector3.Distance (transform.position, target.transform.position) < SeeDistance) { //If player is in SeeDistance
	
	if (Vector3.Distance (transform.position, target.transform.position) > AttackDistance) { //If player is out AttackDistance
	GetComponent<Animation> ().CrossFade (Walk.name); //Play the Walking Animation
// The agent must be enabled before SetDestination is called on it.
ai.enabled=true; //AI script enabled
ai.SetDestination (target.position); //Go to the player
	} else { // If player is in AttackDistance
	
	GetComponent<Animation> ().CrossFade (Attack.name); // Play the AttackAnimation
    // Disabling the agent makes the enemy stand still while the attack plays.
    ai.enabled=false; //AI script disabled
	}
	} else {
	GetComponent<Animation> ().CrossFade (Idle.name); // Play the Iddle animation
    ai.enabled=false; //AI script disabled
	}
	
	}
}
