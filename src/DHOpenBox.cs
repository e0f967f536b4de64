/*
 * A box that opens when an object tagged "Player" enters its trigger: it plays its animation,
 * posts the open-box sound notification, spawns coins through the base CreateCoin, and disables
 * its BoxCollider so that no further trigger events arrive.
 */
using UnityEngine;
using DungeonDLL;

public class DHOpenBox : DHOpenBoxBase {

	//***********************************************
	public Transform	m_OpenBoxAnim	;

	//***********************************************
	protected override void OnStart() {
		// The animation is kept disabled until MoveScene(true) enables it.
		m_OpenBoxAnim.GetComponent<Animation>().enabled = false;
	}
	//***********************************************
	void OnTriggerEnter(Collider other) {
		if( other.tag == "Player" ) {
			MoveScene(true);
		}
	}
	//***********************************************
	void OnTriggerStay(Collider other) {
	}
	//***********************************************
	void OnTriggerExit(Collider other) {
		if( other.tag == "Player" ) {
			MoveScene(false);
		}
	}
	//***********************************************
	public override void MoveScene(bool InbEnter) {
		Debug.Log("InbEnter:" + InbEnter);
		if (InbEnter == true) {
			this.gameObject.tag = "Untagged";
			m_OpenBoxAnim.GetComponent<Animation>().enabled = true;
			DHNotificationCenter.instance.PostNotification( "OnMessageToPlayer", eID.SND_OPEN_BOX );

			CreateCoin();

			// Once the collider is disabled no new trigger callbacks arrive, so the open sequence
			// is not repeated.
			this.transform.GetComponent<BoxCollider>().enabled = false;
		} else {
		}
	}
	//***********************************************
	void OnDrawGizmos() {
		DrawArrow.ForDebug(this.transform.position, this.transform.forward, Color.green);
	}

}
