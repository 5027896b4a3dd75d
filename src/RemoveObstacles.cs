using UnityEngine;
using System.Collections.Generic;

[System.Serializable]  //= remove obstacles
public class RemoveObstacles : FirstScript {

	public List<GameObject>listAllObstacles;

//---Start
	public virtual void  Start (){
		int _removeObstacles=PlayerPrefs.GetInt("RemoveObstacles", 0);
		// Only the stored value 1 hides the obstacles. A missing key reads as 0 and leaves them
		// visible.
		if (_removeObstacles == 1 ){ // remove static obstacles depend on ui option
			foreach (GameObject go in listAllObstacles){
				go.SetActive(false);
			}
		}

	}

//---Start-end

	public virtual void  Main (){
	}// --- Main

}// RemoveObstacles
