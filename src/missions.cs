/*
 * Defines five missions in mt.mis on start, each with a text and one target. Each frame the first
 * three unfinished missions are shown in text1..text3. A mission ends once all six counters reach
 * its targets, and a target of 0 always passes. An ended mission drops out, and the next
 * unfinished one moves up.
 */
using UnityEngine;

public class missions : MonoBehaviour {

public GameObject с1;
public GameObject с2;
public GameObject с3;
public GameObject text1;
public GameObject text2;
public GameObject text3;
	// Use this for initialization
	void Start () 
	{
		mt.mis = new mt.missions[5];
		
		mt.mis[0].text = "1000 score";
		mt.mis[0].score = 1000;
		
		
		mt.mis[1].text = "10 x4 block";
		
		mt.mis[1].x4 = 10;
		
		
		mt.mis[2].text = "3000 score";
		mt.mis[2].score = 3000;
		
		mt.mis[3].text = "4000 score";
		mt.mis[3].score = 4000;
		
		mt.mis[4].text = "5000 score";
		mt.mis[4].score = 5000;
	}
		
		
	// Update is called once per frame
	void Update () {
		
		int c = 0;
		
		for (int i = 0; i < mt.mis.Length; ++i)
		{
			if(!mt.mis[i].ended)
			{
				
				
				if(c < 3){
					
					if (c == 0)
						text1.GetComponent<TextMesh>().text = mt.mis[i].text;
					if (c == 1)
						text2.GetComponent<TextMesh>().text = mt.mis[i].text;
					if (c == 2)
						text3.GetComponent<TextMesh>().text = mt.mis[i].text;

					
					// Hides the с object of each slot in use; slots left unused keep their state.
					if(c == 0)
						с1.SetActive(false);
					if(c == 1)
						с2.SetActive(false); 
					if(c == 2)
						с3.SetActive(false);

					// Only the three shown missions are tested. Example: mis[0] needs only score
					// 1000, so it ends once mt.score reaches 1000.
					int met = 0;
					if(mt.mis[i].score <= mt.score || mt.mis[i].score == 0){
						
						met += 1;
						
					}
					
					if(mt.mis[i].mana <= mt.xmana || mt.mis[i].mana == 0){
						
						met += 1;
						
					}

					if(mt.mis[i].x4 <= mt.x4 || mt.mis[i].x4 == 0){
						
						met += 1;
						
					}

					if(mt.mis[i].x5 <= mt.x5 || mt.mis[i].x5 == 0){
						
						met += 1;
						
					}

					if(mt.mis[i].xBlock <= mt.xBlock || mt.mis[i].xBlock == 0){
						
						met += 1;
						
					}

					if(mt.mis[i].xKristal <= mt.xKristal || mt.mis[i].xKristal == 0){
						
						met += 1;
						
					}
					
					if(met == 6){
						
						mt.mis[i].ended = true;
						
					}
					
					c += 1;
					
					
				}
			}
		}
	}
}
