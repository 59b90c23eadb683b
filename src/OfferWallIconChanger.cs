/*
 * Cycles a RawImage through a list of icons, switching every timePeriodOfChange seconds. It uses
 * the cross-promotion offer-wall icons when CrossPromotion reports internet and loaded data, and
 * the inspector-assigned listOfIcons otherwise. Start and OnEnable both stop running coroutines,
 * reset the index to 0 and start the matching loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class OfferWallIconChanger : MonoBehaviour {

	private RawImage iconHolder;

	/// <summary>
	/// Offline fallback icons assigned in the inspector.
	/// </summary>
	public Texture[] listOfIcons;

	private int currentIconNumber;

	public float timePeriodOfChange = 3f;

	// Use this for initialization
	void Start () {
		StopAllCoroutines();

		currentIconNumber = 0;

		iconHolder = GetComponent<RawImage>();

        // The source is chosen once per start or enable; a change in connectivity is not picked up
        // until the component is re-enabled.
        if (CrossPromotion.internetOn && CrossPromotion.hasData)
        {

            Debug.Log("online ikone menjanje");
            StartCoroutine("ChangeIconOnline");
            
        }
        else {

            Debug.Log("offline ikone menjanje");

            StartCoroutine("ChangeIconOffline");
        }
	}

	/// <summary>
	/// Shows the current icon, then advances with wrap-around (with three icons: 0, 1, 2, 0),
	/// waits, and starts a fresh copy of itself instead of looping.
	/// </summary>
	IEnumerator ChangeIconOnline(){
		
		iconHolder.texture = CrossPromotion.ListGamesOfferWall[currentIconNumber].appIcon;

        

            if (currentIconNumber < CrossPromotion.ListGamesOfferWall.Count - 1 )
            {
                currentIconNumber++;

            Debug.Log("CurrentIconNumber crosspromo icon changer: " + currentIconNumber);

        }
            else
            {
                currentIconNumber = 0;
            }

       

		yield return new WaitForSeconds(timePeriodOfChange);

		StartCoroutine("ChangeIconOnline");
	}

	/// <summary>
	/// Same cycle as the online version but over listOfIcons.
	/// </summary>
	IEnumerator ChangeIconOffline(){

		iconHolder.texture = listOfIcons[currentIconNumber];

		if(currentIconNumber < listOfIcons.Length - 1){
			currentIconNumber++;
		}else{
			currentIconNumber = 0;
		}

		yield return new WaitForSeconds(timePeriodOfChange);

		StartCoroutine("ChangeIconOffline");
	}

	void OnEnable () {
		StopAllCoroutines();
		
		currentIconNumber = 0;
		
		iconHolder = GetComponent<RawImage>();

        if (CrossPromotion.internetOn && CrossPromotion.hasData)
        {

            StopCoroutine("ChangeIconOnline");
            StartCoroutine("ChangeIconOnline");

        }
        else
        {
            StopCoroutine("ChangeIconOffline");
            StartCoroutine("ChangeIconOffline");
        }
    }
}
