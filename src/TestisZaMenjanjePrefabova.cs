/*
 * In Awake, loads all sprites under the Resources path named after each texture. It then walks
 * this object and every descendant, replacing any Image sprite found in the first set with the
 * sprite at the same index in the second. Both sets must list matching sprites in the same order.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestisZaMenjanjePrefabova : MonoBehaviour {

	public Texture testisOriginal, testisNova;
	Sprite[] sprajtoviOriginal, sprajtoviNova;

	public void Awake(){
		sprajtoviOriginal = Resources.LoadAll<Sprite> (testisOriginal.name);

		sprajtoviNova = Resources.LoadAll<Sprite> (testisNova.name);

		SetujSprajt(this.gameObject);
	}

	public void SetujSprajt(GameObject obj){
		// Both branches do the same replacement; only objects with children also recurse into
		// them.
		if(obj.transform.childCount>0){
			if(obj.GetComponent<Image>() != null)
				for(int i=0;i<sprajtoviOriginal.Length;i++){
					if(sprajtoviOriginal[i]==obj.GetComponent<Image>().sprite){
						obj.GetComponent<Image>().sprite = sprajtoviNova[i];
						break;
					}
				}
			foreach (Transform child in obj.transform)
			{
				SetujSprajt(child.gameObject);
			}
		}else{
			if(obj.GetComponent<Image>() != null)
				for(int i=0;i<sprajtoviOriginal.Length;i++){
					if(sprajtoviOriginal[i]==obj.GetComponent<Image>().sprite){
						obj.GetComponent<Image>().sprite = sprajtoviNova[i];
						break;
					}
				}
		}
	}
}
