/*
 * Runs the sequence for a gift box landing on the table. Its first collision plays a drop sound.
 * Half a second later the box plays its animation and loses its rigidbody and its child's mesh
 * collider. After another 0.8 s, a prize spawns at the box's position. Once the animation stops,
 * Update starts the scale tween, and TweenFinish then destroys the box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eGiftBoxAnimation : MonoBehaviour {

	bool animationOn = false;
	bool isCollision = false;
	List<GameObject> childsOfGameobject = new List<GameObject>();		
	
	void OnCollisionEnter(Collision collision){
		// Only the first collision counts, so later bounces cannot restart the sequence.
		if(!isCollision){
			cAudio.PlaySound (cAudio.Sound.dropBox);
			StartCoroutine("PlayAnimation");
			isCollision = true;
		}
	}
	
	void Update(){
		if(!animation.isPlaying && animationOn){
			gameObject.GetComponent<TweenScale>().Play(true);				
		}		
	}
	
    IEnumerator PlayAnimation (){
		yield return new WaitForSeconds(0.5f);
        gameObject.animation.Play();		
		gameObject.transform.GetChild(0).GetComponent<MeshCollider>().enabled = false;
        Destroy(gameObject.rigidbody);
		animationOn=true;	
		StartCoroutine("AddPrize");
		
    }
		
	IEnumerator AddPrize(){
		yield return new WaitForSeconds(0.8f);
		cBanker.doRecordCoins = true;
		
		cSpawner.AddPrize(gameObject.transform.position,false, null);		
	}
	
	List<GameObject> GetAllBoxComponents(GameObject box){
		List<GameObject> allBoxChildren = new List<GameObject>();		
		allBoxChildren.Add(box);		
		foreach(Transform child in box.transform){				
			allBoxChildren.Add(child.gameObject);
			if(child.childCount > 0){
				allBoxChildren.Add(child.GetChild(0).gameObject);	
			}			
		}		
		return allBoxChildren;
	}
	
	public void TweenFinish(){
		animationOn = false;	
		Destroy(gameObject);			
	}	
}
