/*
 * Builds a level at startup from two text strings copied from LevelData. Start copies them in, and
 * build_level turns the slash-separated room list into floor, wall and doorway prefabs laid out on
 * a grid. build_items then places item prefabs at explicit positions and rotations. Every spawned
 * object is parented under a scene object named BUILDING, which must exist or the parenting calls
 * throw.
 */
using UnityEngine;

public class GLOBAL_level_data : MonoBehaviour {

	private GameObject new_floor;
	private GameObject new_wall_or_doorway;


	/// <summary>
	/// These prefab tables are indexed 1-based by the level strings, so a value n selects element
	/// n-1.
	/// </summary>
	public GameObject[] floor_obj;
	public GameObject[] wall_obj;
	public GameObject[] doorway_obj;
	public GameObject[] all_items; 
	/// <summary>
	/// Start overwrites both strings with the LevelData values, so any inspector values here are
	/// replaced.
	/// </summary>
	public string level_building=string.Empty;
	public string level_objects=string.Empty;


	/// <summary>
	/// Rooms are read in order, six per row: x_pos counts columns and wraps to 0 with y_pos
	/// incremented after six rooms, so the seventh room lands in column 0 of row 2. Each room is a
	/// star-separated record holding a floor prefab number, then for the top, left, bottom and
	/// right sides a kind (1 wall, 2 doorway) followed by a prefab number.
	/// </summary>
	void build_level(){
		string[] rooms = level_building.Split(char.Parse("/"));
		int x_pos=0;
		int y_pos=1;

		foreach(string room in rooms){
			if(room!=string.Empty){
				if(x_pos>=6){x_pos=0;y_pos++;}
				string[] elems = room.Split(char.Parse("*"));
				int iter=0;


				foreach(string elem in elems){
					// iter counts only non-empty pieces, while prefab numbers are read by raw
					// index (elems[2], elems[4], ...), so the two line up only when no piece
					// between stars is empty.
					if(elem!=string.Empty){
						iter++;

//-----------------------------------------------------------------------------------------------------------------------//
						//Create floor
						if(iter==1){
							// A floor value of 0 leaves the cell without a floor. Rooms are spaced
							// 3.81 apart on both axes; the first room (x_pos 0, y_pos 1) puts its
							// floor at x = 3.81 + 3.81*(-1) = 0 and z = 0.
							if(int.Parse(elem)>0)
							{
								new_floor = Instantiate(floor_obj[int.Parse(elem)-1], new Vector3((3.81f)+(3.81f)*(x_pos-1),0,0+(3.81f)*(y_pos-1)), Quaternion.Euler(0,0,0)) as GameObject;
								new_floor.transform.SetParent (GameObject.Find("BUILDING").transform);
								// The floor prefab needs a child named floor; without it Find
								// returns null and setting the tag throws.
								new_floor.transform.Find("floor").tag="spawn_point";
							}
						}

//-----------------------------------------------------------------------------------------------------------------------//
						//Create top wall
						if(iter==2){
							if(int.Parse(elem)==1)
							{
								// The top side sits 3.8 below the floor origin on z and is turned
								// 180 degrees; a kind other than 1 or 2 places nothing on that
								// side.
								new_wall_or_doorway = Instantiate(wall_obj[int.Parse(elems[2])-1], new Vector3((3.81f)+(3.81f)*(x_pos-1),0,-(3.8f)+(3.81f)*(y_pos-1)), Quaternion.Euler(0,-180,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}else if(int.Parse(elem)==2){
								new_wall_or_doorway = Instantiate(doorway_obj[int.Parse(elems[2])-1], new Vector3((3.81f)+(3.81f)*(x_pos-1),0,-(3.8f)+(3.81f)*(y_pos-1)), Quaternion.Euler(0,-180,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}
						}

//-----------------------------------------------------------------------------------------------------------------------//
						//Create left wall
						if(iter==4){
							if(int.Parse(elem)==1)
							{
								// Left and right sides use x offsets 1.91 and 5.71 from the column
								// base, which is -1.9 and +1.9 from the floor origin, at z -1.9,
								// and are turned -90 and 90 degrees.
								new_wall_or_doorway = Instantiate(wall_obj[int.Parse(elems[4])-1], new Vector3((1.91f)+(3.81f)*(x_pos-1),0,-(1.9f)+(3.81f)*(y_pos-1)), Quaternion.Euler(0,-90,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}else if(int.Parse(elem)==2){
								new_wall_or_doorway = Instantiate(doorway_obj[int.Parse(elems[4])-1], new Vector3((1.91f)+(3.81f)*(x_pos-1),0,-(1.9f)+(3.81f)*(y_pos-1)), Quaternion.Euler(0,-90,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}
						}

//-----------------------------------------------------------------------------------------------------------------------//
						//Create bottom wall
						if(iter==6){
							if(int.Parse(elem)==1)
							{
								new_wall_or_doorway = Instantiate(wall_obj[int.Parse(elems[6])-1], new Vector3((3.81f)+(3.81f)*(x_pos-1),0,0+(3.81f)*(y_pos-1)), Quaternion.Euler(0,0,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}else if(int.Parse(elem)==2){
								new_wall_or_doorway = Instantiate(doorway_obj[int.Parse(elems[6])-1], new Vector3((3.81f)+(3.81f)*(x_pos-1),0,0+(3.81f)*(y_pos-1)), Quaternion.Euler(0,0,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}
						}

//-----------------------------------------------------------------------------------------------------------------------//
						//Create right wall
						if(iter==8){
							if(int.Parse(elem)==1)
							{
								new_wall_or_doorway = Instantiate(wall_obj[int.Parse(elems[8])-1], new Vector3((5.71f)+(3.81f)*(x_pos-1),0,-(1.9f)+(3.81f)*(y_pos-1)), Quaternion.Euler(0,90,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}else if(int.Parse(elem)==2){
								new_wall_or_doorway = Instantiate(doorway_obj[int.Parse(elems[8])-1], new Vector3((5.71f)+(3.81f)*(x_pos-1),0,-(1.9f)+(3.81f)*(y_pos-1)), Quaternion.Euler(0,90,0)) as GameObject;
								new_wall_or_doorway.transform.SetParent (GameObject.Find("BUILDING").transform);
							}
						}
//-----------------------------------------------------------------------------------------------------------------------//


					}
				}
				// Only non-empty room records advance the column, so a doubled slash leaves no gap
				// in the grid.
				x_pos++;
			}
		}
		// Lifts the whole building by 0.05 once every piece is placed; the children move with it.
		GameObject.Find("BUILDING").transform.position=new Vector3(0,0.05f,0);
	}




	/// <summary>
	/// Each slash-separated record gives an item prefab number at elems[0], x at elems[1], z at
	/// elems[3] and Euler angles at elems[4] to elems[6]. Height is fixed at 0.082, and 1.9 is
	/// subtracted from z, the same z offset used for the side walls.
	/// </summary>
	void build_items(){
		string[] rooms = level_objects.Split(char.Parse("/"));

		foreach(string room in rooms){
			if(room!=string.Empty){
				string[] elems = room.Split(char.Parse("*"));

				GameObject new_obj = Instantiate(all_items[int.Parse(elems[0])-1], new Vector3(float.Parse(elems[1]), 0.082f, float.Parse(elems[3])-(1.9f)), Quaternion.Euler(float.Parse(elems[4]), float.Parse(elems[5]), float.Parse(elems[6]))) as GameObject;
				// SetParent keeps the world position by default, so parenting to the already
				// lifted building does not shift the item.
				new_obj.transform.SetParent (GameObject.Find("BUILDING").transform);
				// The prefab needs a child named item; if that child has a Rigidbody, it is made
				// non-kinematic so physics acts on it.
				if(new_obj.transform.FindChild("item").GetComponent<Rigidbody>()){
					new_obj.transform.FindChild("item").GetComponent<Rigidbody>().isKinematic=false;
				}
			}

		}
	}



	// Use this for initialization
	void Start () {
		// Appending an empty string turns a null LevelData value into an empty string. An empty
		// string splits into one empty record, which is skipped, so nothing is built.
		level_building=LevelData.LevelBuildingData+string.Empty;
		level_objects=LevelData.LevelItemsData+string.Empty;

		// The building is made before the items; both look up BUILDING, and the items are placed
		// in world space after the building has been lifted.
		build_level();
		build_items();
	}
	

}
