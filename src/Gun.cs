/*
 * Holds one gun's scene object, animators, GunData and clip lengths; Destroy removes the object
 * and clears both non-serialized references.
 */
using UnityEngine;
public class Gun {
	public GameObject gun;
	[System.NonSerialized]
	public Animator ani;
	[System.NonSerialized]
	public GunData data;
    public float loadingAnimClipTime;
    public float aimingAnimClipTime;

    public Animator posAni;
	public void Destroy()
	{
		UnityEngine.Object.Destroy(gun);
		ani = null;
		data = null;
	}
}
