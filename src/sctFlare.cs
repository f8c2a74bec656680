/*
 * Turns a thrown flare into a burning one when it comes near a chosen target. Each physics step it
 * gathers the colliders within pfltAttract of itself and compares the first four characters of
 * each object's name against six configurable prefixes and a few fixed ones. On the first match it
 * tells that object it was flared, parents a burning flare to the nearest point of its bounds and
 * destroys itself. A water surface just below it slows it once instead.
 */
using UnityEngine;
using System;

[Serializable]
public class sctFlare : MonoBehaviour {
	public GameObject pgobFlareBurning;
	public float pfltAttract = 3;
	public string pstrFlared0 = String.Empty;
	public string pstrFlared1 = String.Empty;
	public string pstrFlared2 = String.Empty;
	public string pstrFlared3 = String.Empty;
	public string pstrFlared4 = String.Empty;
	public string pstrFlared5 = String.Empty;
	bool pbooUnderwater;

	/// <summary>
	/// Cuts each prefix to four characters, because FixedUpdate only ever compares four-character
	/// name heads; "Tanker" becomes "Tank".
	/// </summary>
	public virtual void Start () {
		if (pstrFlared0.Length > 4) pstrFlared0 = pstrFlared0.Substring(0,4);
		if (pstrFlared1.Length > 4) pstrFlared1 = pstrFlared1.Substring(0,4);
		if (pstrFlared2.Length > 4) pstrFlared2 = pstrFlared2.Substring(0,4);
		if (pstrFlared3.Length > 4) pstrFlared3 = pstrFlared3.Substring(0,4);
		if (pstrFlared4.Length > 4) pstrFlared4 = pstrFlared4.Substring(0,4);
		if (pstrFlared5.Length > 4) pstrFlared5 = pstrFlared5.Substring(0,4);
		}

	public virtual void FixedUpdate () {
		int int0;
		string strLook;
		bool bokFlared = false;
		// The sphere radius is pfltAttract, so with the default 3 any collider within three units
		// is considered.
		Collider[] flds = Physics.OverlapSphere (this.transform.position, pfltAttract);

		if (flds.Length > 0 ) {
			int0 = 0;
			for (; int0 < flds.Length; int0++) {
				// Names shorter than four characters are taken whole.
				strLook = flds[int0].gameObject.name.Substring(0,Mathf.Min(4,flds[int0].gameObject.name.Length));

				// An empty head is skipped, so unset prefix slots cannot match. Flier and flare
				// objects never count as targets.
				if (strLook != null && strLook != String.Empty)
				if (strLook != "Flie" && strLook != "Flar") {
					if (strLook == pstrFlared0) bokFlared = true;
					else if (strLook == pstrFlared1) bokFlared = true;
					else if (strLook == pstrFlared2) bokFlared = true;
					else if (strLook == pstrFlared3) bokFlared = true;
					else if (strLook == pstrFlared4) bokFlared = true;
					else if (strLook == pstrFlared5) bokFlared = true;
					else if (strLook == "Sphe") bokFlared = true;
					else if (strLook == "Tank") bokFlared = true;
					else if (strLook == "Wate") {
						// Only the first water contact counts, since pbooUnderwater is never
						// cleared. The surface must lie below the flare by less than 0.25; a
						// velocity of (0,-8,0) then drops to (0,-2,0).
						if (!pbooUnderwater) {
							if (flds[int0].gameObject.transform.position.y < this.transform.position.y)
								if (this.transform.position.y - flds[int0].gameObject.transform.position.y < 0.25) {
									pbooUnderwater = true;
 									this.rigidbody.velocity = this.rigidbody.velocity / 4;
									}
							}
						}
					}

				// Only the first matching collider is burned, because the loop breaks here. The
				// flare is then destroyed after the loop.
				if (bokFlared) {
					flds[int0].SendMessageUpwards("Flared",SendMessageOptions.DontRequireReceiver);
					Vector3 closest = flds[int0].ClosestPointOnBounds(this.transform.position);
    				GameObject flame = Instantiate(pgobFlareBurning, closest, this.transform.rotation) as GameObject;
    				flame.transform.parent = flds[int0].gameObject.transform;
					break;
					}
				}

			if (bokFlared) Destroy(this.gameObject);
			}
		}
	}
