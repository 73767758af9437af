using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Spins 3 degrees about the down axis every frame, so the speed depends on frame rate.
		gameObject.transform.Rotate(Vector3.down*3);
	}

}
