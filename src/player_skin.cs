/*
 * Applies the saved player appearance to a rigged character model. ApplyNewSkin reloads
 * GraphicSettings and uses its one-based selections as indices into the arrays assigned in the
 * inspector. It tints the hair and sets textures on the body, eyes, tops, bottoms and shoes. It
 * also shows at most one of six glasses meshes. Start calls it once, and skin_selection calls it
 * again after each change.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;


	public class player_skin : MonoBehaviour
	{











	/// <summary>
	/// Selections in GraphicSettings are one-based, so a stored 1 picks element 0. A stored 0 would
	/// index -1 and throw.
	/// </summary>
	public Color[] 	hair 		= new Color[4];
	public Texture[] skin 		= new Texture[4];
	public Texture[] top 		= new Texture[4];
	public Texture[] bottom 	= new Texture[4];
	public Texture[] shoes 		= new Texture[4];
	
	//----------------------------
	public void ApplyNewSkin ()
		{
		// Refreshes the static selections from GraphicSettings.Load before any of them is used as
		// an index below.
		GraphicSettings.Load();	
			
			
		 // Hair changes by tinting the material color, not by swapping a texture. For example,
		 // player_hair 3 uses hair[2].
		 transform.Find("Hair").GetComponent<SkinnedMeshRenderer>().material.color = hair[GraphicSettings.player_hair-1];
		 
		 
		 // Body and Eyes both take the same texture, skin[player_skin-1].
		 transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.mainTexture = skin[GraphicSettings.player_skin-1];
		 transform.Find("Eyes").GetComponent<SkinnedMeshRenderer>().material.mainTexture = skin[GraphicSettings.player_skin-1];
		 
		 
		 // Reading Renderer.material gives this renderer its own material instance, so these
		 // assignments do not alter other objects sharing the original material.
		 transform.Find("Tops").GetComponent<SkinnedMeshRenderer>().material.mainTexture = top[GraphicSettings.player_top-1];
		 transform.Find("Bottoms").GetComponent<SkinnedMeshRenderer>().material.mainTexture = bottom[GraphicSettings.player_bottom-1];
		 transform.Find("Shoes").GetComponent<SkinnedMeshRenderer>().material.mainTexture = shoes[GraphicSettings.player_shoes-1];
 
		
		
				// Glasses values 2 to 7 show glasses_1 to glasses_6 and hide the rest. A value of
				// 1, or anything outside 2 to 7, hides all six. For example, player_glasses 4
				// enables only glasses_3.
				if (GraphicSettings.player_glasses != 2)
				{ transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_1").GetComponent<MeshRenderer>().enabled = false;}
				else {transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_1").GetComponent<MeshRenderer>().enabled = true;}
				
				if (GraphicSettings.player_glasses != 3)
				{ transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_2").GetComponent<MeshRenderer>().enabled = false;}
				else {transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_2").GetComponent<MeshRenderer>().enabled = true;}
				
				if (GraphicSettings.player_glasses != 4)
				{ transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_3").GetComponent<MeshRenderer>().enabled = false;}
				else {transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_3").GetComponent<MeshRenderer>().enabled = true;}
						
						if (GraphicSettings.player_glasses != 5)
				{ transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_4").GetComponent<MeshRenderer>().enabled = false;}
				else {transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_4").GetComponent<MeshRenderer>().enabled = true;}
				
				if (GraphicSettings.player_glasses != 6)
				{ transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_5").GetComponent<MeshRenderer>().enabled = false;}
				else {transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_5").GetComponent<MeshRenderer>().enabled = true;}
				
				if (GraphicSettings.player_glasses != 7)
				{ transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_6").GetComponent<MeshRenderer>().enabled = false;}
				else {transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head/ALL_GLASSES/glasses_6").GetComponent<MeshRenderer>().enabled = true;}
		}
		
		
		
		/// <summary>
		/// Applies the saved look once when the component starts. Later changes arrive through
		/// skin_selection calling ApplyNewSkin.
		/// </summary>
		void Start ()
		{
		ApplyNewSkin();
		
		}
	}
