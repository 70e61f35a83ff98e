using UnityEngine;

// Sits on one trigger collider of an enemy and hands its touches to the enemy's EnemyControl.
public class EnemyTrigger : MonoBehaviour {
	// The handler served: Body, Attack, AttackLeft, Range, Special, Defense, Front, Back, WallEdge, Ground, Air, VerticalUp, VerticalDown.
	public string handler;
	// Whether the handler has an Exit form (VerticalUp, VerticalDown).
	public bool hasExit;
	
	void OnTriggerEnter(Collider other) {
		SendToEnemy("OnTrigger" + handler, other);
	}
	
	void OnTriggerExit(Collider other) {
		if (hasExit) {
			SendToEnemy("OnTrigger" + handler + "Exit", other);
		}
	}
	
	private void SendToEnemy(string message, Collider other) {
		Transform enemy = transform.parent;
		while (!enemy.GetComponent<EnemyControl>()) {
			enemy = enemy.parent;
		}
		enemy.SendMessage(message, other);
	}
}
