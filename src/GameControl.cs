using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class GameControl : MonoBehaviour {
		
	private int tempPlayerFoodPoints;
	public int playerFoodPointsGC;

	private int[] tempNoMons = new int[12]; //untuk no monster apa aja yang sudah di tangkap (nilai awal 0, setelah ditangkap = 1)
	private int[] tempPet = new int[5]; // untuk pet yang sedang di make (nilai awal -1, setelah di pilih jadi no petnya)

	public int[] noMonsGC = new int[12]; //untuk no monster apa aja yang sudah di tangkap (nilai awal 0, setelah ditangkap = 1)
	public int[] petGC = new int[5]; // untuk pet yang sedang di make (nilai awal -1, setelah di pilih jadi no petnya)

	public void Save(){ //function utk menyimpan data yang mau di save
		Debug.Log("Game Control,SAVE()");
		PlayerData data = new PlayerData ();

		tempPlayerFoodPoints = playerFoodPointsGC;
		// Arrays are assigned by reference, so the temp and GC fields now share one array each.
		tempNoMons = noMonsGC;
		tempPet = petGC;

		data.playerFoodPoints = tempPlayerFoodPoints;

		data.noMonsCaught = tempNoMons;
		data.petSaved = tempPet;

		File.WriteAllText (Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson (data));
	}

	public void Load(){ //function utk mendapatkan data dari file
		Debug.Log("Game Control, Load()");
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) { //ini kl ada file nya
			Debug.Log ("LOAD : " + Application.persistentDataPath);
			PlayerData data = JsonUtility.FromJson<PlayerData> (File.ReadAllText (Application.persistentDataPath + "/playerInfo.dat"));
		
			tempPlayerFoodPoints = data.playerFoodPoints;
			Debug.Log ("tempPlayerFoodPoints : " + tempPlayerFoodPoints);
			Debug.Log ("data.playerFoodPoints : " + data.playerFoodPoints);

			// Array lengths now follow the file, not the 12 and 5 set at declaration.
			tempNoMons = data.noMonsCaught;
			tempPet = data.petSaved;
			for (int i = 0; i < data.petSaved.Length; i++) {
				Debug.Log ("tempPet[" + i + "] :" + tempPet [i]);
				Debug.Log ("data.petSaved [i] : " + data.petSaved [i]);
			}
			Debug.Log ("data.noMonsCaught.Length : " + data.noMonsCaught.Length);
			Debug.Log ("tempNoMons.Length : " + tempNoMons.Length);

			playerFoodPointsGC = tempPlayerFoodPoints;
			noMonsGC = tempNoMons;
			petGC = tempPet;

		} else { //ini kl ga ada tempat nyimpen datanya
			 
			// No save yet: 100 food points, every monster uncaught (0), every companion slot empty
			// (-1).
			tempPlayerFoodPoints = 100;
			playerFoodPointsGC = tempPlayerFoodPoints;

			// Indexes noMonsGC by tempNoMons.Length, so noMonsGC must be at least as long.
			for (int i = 0; i < tempNoMons.Length; i++) {
				tempNoMons [i] = 0;
				noMonsGC [i] = tempNoMons [i];
				
			}
			for (int i = 0; i < tempPet.Length; i++) {
				tempPet [i] = -1;
				petGC [i] = tempPet [i];
				Debug.Log ("tempPet [" + i + "] : " + tempPet [i]);
			}

			// Writing the defaults now makes the next Load read the file instead of resetting.
			Save ();
		}			
	}

	/// <summary>
	/// Returns "terhapus" if the file is gone after deletion, "masih ada" if it remains, "tidak ada
	/// data" if none existed.
	/// </summary>
	public string deleteData(){ //function utk menghapus file save
		Debug.Log("Game Control, deleteData()");
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) { //ini kl ada file nya
			Debug.Log ("Delete : " + Application.persistentDataPath);
			File.Delete (Application.persistentDataPath + "/playerInfo.dat");
			if (File.Exists (Application.persistentDataPath + "/playerInfo.dat"))
			{
				return "masih ada";
			} else {
				return "terhapus";
			}
		}else {
			return "tidak ada data";
		}
	}




	/// <summary>
	/// JsonUtility needs [Serializable] and public fields; field names are the JSON keys, so
	/// renaming one stops it reading from existing saves.
	/// </summary>
	[Serializable]
		//class ini utk type of data yg mau di save
	class PlayerData{
		public int playerFoodPoints;
		public int[] noMonsCaught = new int[12];
		public int[] petSaved = new int[5];
	}


}
