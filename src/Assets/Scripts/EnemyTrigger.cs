using UnityEngine;

// Sits on one trigger collider of an enemy and hands its touches to the enemy's EnemyControl.
public class EnemyTrigger : MonoBehaviour {
	// The handler served: Body, Attack, Range, Special, Defense, Front, Back, WallEdge, Ground, Air, VerticalUp, VerticalDown.
	public string handler;
	// Whether the handler has an Exit form (VerticalUp, VerticalDown); leaving the Attack trigger is always AttackLeft.
	public bool hasExit;
	
	void OnTriggerEnter(Collider other) {
		// The message name is "OnTrigger" plus handler, so handler must match the EnemyControl
		// method suffix exactly.
		SendToEnemy("OnTrigger" + handler, other);
	}
	
	void OnTriggerExit(Collider other) {
		if (handler == "Attack") {
			SendToEnemy("OnTriggerAttackLeft", other);
		} else if (hasExit) {
			SendToEnemy("OnTrigger" + handler + "Exit", other);
		}
	}
	
	private void SendToEnemy(string message, Collider other) {
		Transform enemy = transform.parent;
		// This starts at the parent, so some ancestor must carry EnemyControl. Without one, the
		// loop reaches a null parent and throws.
		while (!enemy.GetComponent<EnemyControl>()) {
			enemy = enemy.parent;
		}
		// SendMessage defaults to requiring a receiver, so a missing handler logs an error.
		enemy.SendMessage(message, other);
	}
}
