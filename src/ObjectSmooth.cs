/*
 * Sways the object against mouse movement around its starting local position, easing toward that
 * offset each frame.
 */
using UnityEngine;

public class ObjectSmooth : MonoBehaviour {
    private Vector3 def;
	public float amount = 0.02f;
	public float maxAmount = 0.03f;
	public float smooth = 3f;
	
	void Start () {
			def = transform.localPosition;
	}
	
	void Update () {
		float factorX = -Input.GetAxis ("Mouse X") * amount;
		float factorY = -Input.GetAxis ("Mouse Y") * amount;
		// Each offset is clamped to plus or minus maxAmount: Mouse X of 2 gives -2 × 0.02 = -0.04,
		// which is clamped to -0.03.
		factorX = (factorX > maxAmount)? maxAmount: factorX;
		factorX = (factorX < -maxAmount)? -maxAmount: factorX;
		factorY = (factorY > maxAmount)? maxAmount: factorY;
		factorY = (factorY < -maxAmount)? -maxAmount: factorY;
		Vector3 final = new Vector3 (def.x + factorX, def.y + factorY, def.z);
		transform.localPosition = Vector3.Lerp (transform.localPosition, final, (Time.deltaTime * smooth));
	}
}
