using UnityEngine;

// Этот скрипт нужнен, для того, что-бы загружать сыгранный уровень в редакторе, к примеру
// Что бы просмотреть ошибки левела

public class GLOBAL_load_level_to_editor : MonoBehaviour {
		
		GameObject new_floor;
		GameObject new_wall_or_doorway;
		GameObject[] all_items;

		public string level_building = "";
		public string level_objects = "";



		void build_level() {

			// Each '/'-separated chunk is one grid cell; empty chunks (such as after a trailing
			// '/') are skipped and do not advance grid_data.
			string[] main_datas = level_building.Split( char.Parse("/") ); // Декодировака частиц данных (первое что делаем)

			// Starts at 1 and is bumped before use, so the first non-empty chunk maps to child
			// index 1 of LEVEL, not 0.
			int grid_data = 1; // подсчёт разделённых частиц

			foreach(string particle_data in main_datas) { // Расшифровываем данные
																										// Запыскаем цикл по количеству сгенерированных данных из сохранений
																										


					if (particle_data != "") { // Если данные не пустые

						grid_data++;

						// Within a cell, '*' separates fields: [0] floor type, then pairs of wall
						// kind and wall type at [1]/[2], [3]/[4], [5]/[6], [7]/[8].
						string[] main_elements_data = particle_data.Split( char.Parse("*") );

						
								// Counts only non-empty fields, so an empty field shifts the count
								// and the fields that follow are read at other counts than their
								// array index.
								int check_how_many_elements = 0; // подсчёт разделённых данных частиц

								foreach(string element_num in main_elements_data) {
										
										if (element_num != "") {
											
												// Count 1 is the floor, and counts 2, 4, 6 and 8 are
												// wall kinds; the odd counts above 1 are read
												// directly by index as wall types.
												check_how_many_elements++; // Начинаем считать с 1й 

												GameObject level_builder_gameobj = GameObject.Find("LEVEL"); // билдер уровня
												Transform grid_position = GameObject.Find("LEVEL").transform.GetChild(grid_data - 1); // позиция грида
											
													if (check_how_many_elements == 1) { // FLOOR

															if (int.Parse(element_num) > 0) { // Если пол есть для текущей гридовой позиции

																	// Current_Mode and elem_type must be set before
																	// make_floor() runs and reset to 0 afterwards, so
																	// the next element starts from a neutral builder.
																	level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 2; // переключаем билдер в режим пола
																	level_builder_gameobj.GetComponent<Level_Builder>().elem_type = int.Parse(element_num);

																	grid_position.GetComponent<grid_data>().grid = int.Parse(element_num); // Инициализация данных для грид объекта

																	grid_position.FindChild("enable").GetComponent<Floors_Editor>().make_floor();
																	
																	level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 0;

															}

													}


													if (check_how_many_elements == 2) {	// WALL 1

														// Wall kind 1 switches to mode 3 (plain wall) and 2
														// to mode 4 (doorway); any other positive value
														// leaves Current_Mode as it was.
														if (int.Parse(element_num) > 0) { // Если стена есть для текущей гридовой позиции

																// переключаем билдер в режим стен / 3 обычные стены, 4 блокировка (doorway)
																if (int.Parse(element_num) == 1) {
				 
					  														level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 3;

																} else if (int.Parse(element_num) == 2) {

					  														level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 4;

																}

																// The wall type comes from the fixed index 2, so a
																// cell string with fewer than three fields throws
																// here.
																level_builder_gameobj.GetComponent<Level_Builder>().elem_type = int.Parse(main_elements_data[2]);
																
																grid_position.GetComponent<grid_data>().wall_1 = int.Parse(main_elements_data[2]); // Инициализация данных для грид объекта
															
																
																// Wall slots 1 to 4 map to children 0 to 3 of the
																// cell's "room" object, in order.
																grid_position.FindChild("room").transform.GetChild(0).GetComponent<Walls_Editor>().make_wall();

																level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 0;
																

														}

													}



													if (check_how_many_elements == 4) {	// WALL 2

															if (int.Parse(element_num) > 0) { // Если стена есть для текущей гридовой позиции

																	// переключаем билдер в режим стен / 3 обычные стены, 4 блокировка (doorway)
																	if (int.Parse(element_num) == 1) {
				 
						  													level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 3;

																	} else if (int.Parse(element_num) == 2) {

						  													level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 4;

																	}

																	level_builder_gameobj.GetComponent<Level_Builder>().elem_type = int.Parse(main_elements_data[4]);
																	
																	grid_position.GetComponent<grid_data>().wall_2 = int.Parse(main_elements_data[4]); // Инициализация данных для грид объекта
																
																	grid_position.FindChild("room").transform.GetChild(1).GetComponent<Walls_Editor>().make_wall();

																	level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 0;


															}


													}


													if (check_how_many_elements == 6) {	// WALL 3

															if (int.Parse(element_num) > 0) { // Если стена есть для текущей гридовой позиции

																	// переключаем билдер в режим стен / 3 обычные стены, 4 блокировка (doorway)
																	if (int.Parse(element_num) == 1) {
				 
						  													level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 3;

																	} else if (int.Parse(element_num) == 2) {

						  													level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 4;

																	}

																	level_builder_gameobj.GetComponent<Level_Builder>().elem_type = int.Parse(main_elements_data[6]);
																	
																	grid_position.GetComponent<grid_data>().wall_3 = int.Parse(main_elements_data[6]); // Инициализация данных для грид объекта
																
																	grid_position.FindChild("room").transform.GetChild(2).GetComponent<Walls_Editor>().make_wall();

																	level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 0;


															}


													}

													if (check_how_many_elements == 8) {	// WALL 4

															if (int.Parse(element_num) > 0) { // Если стена есть для текущей гридовой позиции

																	// переключаем билдер в режим стен / 3 обычные стены, 4 блокировка (doorway)
																	if (int.Parse(element_num) == 1) {
				 
						  													level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 3;

																	} else if (int.Parse(element_num) == 2) {

						  													level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 4;

																	}

																	level_builder_gameobj.GetComponent<Level_Builder>().elem_type = int.Parse(main_elements_data[8]);
																	
																	grid_position.GetComponent<grid_data>().wall_4 = int.Parse(main_elements_data[8]); // Инициализация данных для грид объекта
																
																	grid_position.FindChild("room").transform.GetChild(3).GetComponent<Walls_Editor>().make_wall();

																	level_builder_gameobj.GetComponent<Level_Builder>().Current_Mode = 0;


															}


													}

													

												}
											
									}
							
						


				}

		}


		}




			/// <summary>
			/// Each '/'-chunk is one item with seven '*'-fields; int.Parse and float.Parse throw on
			/// a missing or malformed field.
			/// </summary>
			void build_items() {

					// Элемент предметов (item) (Человека так же можно помещать и прочих и пр.)
					// [0]: ID Объекта
					// [1] [2] [3]: Позиция X Y Z
					// [4] [5] [6]: Вращение

					string[] every_item = level_objects.Split( char.Parse("/") ); // разбил элементы \ тут
				
					foreach(string particle_data in every_item) {
							
							if (particle_data != "") {

										// The float.Parse calls use the current culture, so a
										// decimal separator differing from the saved one misreads
										// the values.
										string[] every_data = particle_data.Split( char.Parse("*") ); // Разбил данные по *	

										// The prefab list belongs to Object_To_Put; object IDs are
										// 1-based, so ID 1 selects all_items[0].
										all_items = GameObject.Find("Object_To_Put").GetComponent<level_items_loader>().all_items_put; // В поиске предметов мы не дойдём до скрипта, поэтому мы запустим его скрипт тут
									
													// Y is fixed at 0.082 and the saved Y at [2] is
													// ignored, so every item lands at the same height.
													var load_item = 
													Instantiate(
																			all_items[int.Parse(every_data[0]) - 1], // префаб объекта, который нужно поместить ([1] - start from 0, for array list)
																			new Vector3(float.Parse(every_data[1]), 0.082f, float.Parse(every_data[3])), // 082 height всегда. Позиция [1] [2] [3]
																			Quaternion.Euler(float.Parse(every_data[4]), float.Parse(every_data[5]), float.Parse(every_data[6])) // Вращение [4] [5] [6]
																			) as GameObject; // Загружаем объект

													load_item.transform.SetParent(GameObject.Find("ALL_OBJECTS").transform); // Директрория (display)
													// This tag marks loaded objects as editor objects so
													// the editor can remove them.
													load_item.tag = "editor_object"; // удаление объекта
														

													load_item.AddComponent<object_data>().obj_type = int.Parse(every_data[0]); // object data
													load_item.AddComponent<remove_fallen_object>(); // Удалить, задевший при загрузке объект
										


									}

							}

					}

					
		



		/// <summary>
		/// The walls and floor are built before the items, so the items are placed on existing
		/// geometry.
		/// </summary>
		void Start () {
		
			// Concatenating "" turns a null LevelData string into "", so Split yields a single
			// empty chunk and nothing is built.
			level_building = LevelData.LevelBuildingData + "";
			level_objects = LevelData.LevelItemsData + ""; // Загрузка объектов
			
			build_level(); // билд уровня
			build_items(); // Загружаем объекты

		}
		









}
