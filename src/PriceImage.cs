/*
 * Shows the current level's prize sprite and spins it. showPopUpPrice picks
 * spriteList[globales.level - 1], resets the angle and starts rotateGem.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class PriceImage : MonoBehaviour {
	
	public List<Sprite> spriteList = new List<Sprite>();
	
	Image pic;

	int rotationFactor;


	public void showPopUpPrice()
	{	
		rotationFactor = 0;

		pic = GetComponent<Image>();
		
		pic.sprite = spriteList[globales.level - 1];

		StartCoroutine(rotateGem());
	}

	IEnumerator rotateGem()
	{
		Vector2 r = new Vector2();

		// At 30 degrees per frame up to 1080, this runs 36 frames, which is three full turns.
		while (rotationFactor < 1080)
		{
			r.y = rotationFactor;
			r.x = transform.rotation.x;

			pic.rectTransform.rotation = Quaternion.Euler(r);

			rotationFactor += 30;

			yield return null;
		}
	}

	Image Pic
	{
		get
		{
			return pic;
		}
		set
		{
			pic = value;
		}
	}
	
}
