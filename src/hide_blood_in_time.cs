/*
 * Fades out and removes a blood object: twenty seconds after start it begins fading, and five
 * seconds after that the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class hide_blood_in_time : MonoBehaviour {


	bool hide;

	void Start () {

		StartCoroutine("remove_me");

	}


						IEnumerator remove_me() {
				
					yield return new WaitForSeconds(20);
				hide = true;
					yield return new WaitForSeconds(5);
				Destroy(gameObject);

			}


				



			void Update() {



					if (hide) {

							MeshRenderer blood_object = transform.FindChild("main").GetComponent<MeshRenderer>();
	
							Material[] material_blood  = blood_object.materials;

								foreach(Material material in material_blood) {


											// Each frame the alpha moves a deltaTime*5 share of
											// the way to zero, so at 60 fps about 8% per frame;
											// the clamps keep it within 0..1.
											float alpha =	material.color.a;
												alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 5);

									if (alpha >= 1)
									alpha = 1;
						
									if (alpha <= 0)
									alpha = 0;

									material.color = new Color(material.color.r, material.color.g, material.color.b, alpha); 

								}

					 	
					}



			}



}
