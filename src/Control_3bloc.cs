/*
 * Drives a falling column of three tiles on a 7-by-10 board held by the main component of the
 * "pole" object. Start rolls ids for the three children, biased by mt.score, may swap in a special
 * tile, and sets the spawn point. Each unpaused frame, Update turns the position into a column and
 * row, applies move, rotate and drop input, and lowers the column. On landing it writes its ids
 * into the board and destroys itself, or sets mt.gameover when no room is left.
 */
using UnityEngine;


public class Control_3bloc : MonoBehaviour { 
	
	public GameObject gbox;
	/// <summary>
	/// Indexed directly by tile id, so it needs an entry for every id up to 10.
	/// </summary>
	public Sprite[] sp_box;
	
	public struct block {
		public int id;
		public GameObject gbox;
	}
	
	/// <summary>
	/// Index 0 lands in the lowest board cell and index 2 in the highest.
	/// </summary>
	public block[] pole3;
	
	
	public main pole;
	private Vector3 oldmouse;
	float oldm=-1;
	
	public RuntimeAnimatorController animc;
	
	private int yy;
	bool control=true;
	
	 /// <summary>
	 /// Extra fall speed added to the base 0.5 units per second; it is 18 while dropping.
	 /// </summary>
	 public  float overspeed=0;
	

	
	/// <summary>
	/// Pending pointer move: 1 steps left, -1 steps right, 0 means none.
	/// </summary>
	int swype=0;
	
	public AudioClip[] move;
	
	void Start () {
		
		
		
		pole=GameObject.Find("pole").GetComponent<main>();
		
		pole3=new block[3];
		
		int tier=0;
		
		// A child's slot comes from the third character of its name, which must be a digit from 0
		// to 2. Random.Range excludes its upper bound, so ids are 1 to 4 below 2000 points, 1 to 5
		// from 2000 to 4999, and 1 to 6 from 5000 up; tier records which.
		foreach (Transform child in transform){
			int rand=Random.Range(1,5);
			
			if(mt.score<2000){
				rand=Random.Range(1,5);
			}
			
			if(mt.score <5000 && mt.score>1999){
				
				rand=Random.Range(1,6);
				tier=1;
			
				
			}
			
			if(mt.score>4999){
				
				rand=Random.Range(1,7);
				tier=2;
			
			}
			
			pole3[int.Parse(child.name[2].ToString())].id=rand;
			
			pole3[int.Parse(child.name[2].ToString())].gbox=child.transform.gameObject;
			
			child.transform.GetComponent<SpriteRenderer>().sprite=sp_box[rand];
			

		}
		
		
		// From the second tier on, values 4 to 9 out of 0 to 9 give a 60 percent chance that tile
		// 1 copies tile 0.
		if(tier>0 && Random.Range(0,10)>3){
			
			
			pole3[1].id=pole3[0].id;
			
			
			pole3[1].gbox.GetComponent<SpriteRenderer>().sprite=sp_box[pole3[1].id];


		}
		
		// generator bonus
		
		int filled=0;
		int jewels=0;
		for(int a=0;a<7;a++){
			for(int b=0;b<10;b++){
				
				
				if(pole.pole[a,b].id>0){
					
					filled++;
				}
				
				if(pole.pole[a,b].id>7 && pole.pole[a,b].id<10){
					jewels++;
					
				}
				
				
			}
				
			
		}
		
		// Specials are offered only when more than 14 cells are filled and no cell holds id 8 or
		// 9. Id 7 comes with odds of 1 in 5, 4 or 3 by tier; then, independently, a 1 in 10 roll
		// gives id 8, 9 or 10, which may replace it. Only tile 0 or 1 is chosen.
		if(filled>14  && jewels<1){
			int roll= Random.Range(0,5-tier);
			if(roll==0){
				int slot=Random.Range(0,2);
				pole3[slot].id=7;
				
				
				pole3[slot].gbox.transform.GetComponent<SpriteRenderer>().sprite = sp_box[7];
				
				
			}
			
			roll= Random.Range(0,10);
			if(roll==0){
				int slot=Random.Range(0,2);
				int special=Random.Range(8,11);
				pole3[slot].id=special;
				
				
				pole3[slot].gbox.transform.GetComponent<SpriteRenderer>().sprite = sp_box[special];
				
				
			}
		}
		
		
		
		// generator bonus end
		// start pos
			
			transform.position=new Vector2(-1,6);
		
	}
	
	

	void Update () {
		if(!mt.pause){
			
			int xx=0;
			
			
				// Spawn y 6 gives ceil(9.5) = 10, and each unit fallen lowers the row by one; it
				// is read before this frame's fall.
				yy=Mathf.CeilToInt(gameObject.transform.position.y+3.5f);
			
				// Higher rows get less negative sorting orders, and within the column tile 2 draws
				// above tile 0.
				pole3[0].gbox.GetComponent<SpriteRenderer>().sortingOrder=-(20-yy-1);
				
				pole3[1].gbox.GetComponent<SpriteRenderer>().sortingOrder=-(20-yy-2);
				
				pole3[2].gbox.GetComponent<SpriteRenderer>().sortingOrder=-(20-yy-3);
			
			int rot=0;
			
			if(control ){
				
				if(yy>-1){
				
				if(Input.GetMouseButtonDown(0)){
					
					// A "rotate" tag rotates this frame and a "drop" tag speeds up the fall. A tap
					// that hits nothing moves one column toward the side of world x 0 it lands on.
					RaycastHit2D ray= Physics2D.Raycast (Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward);
					
					
					if(ray.collider!=null){
							if(ray.collider.tag=="rotate"){
								
								rot=1;
								
								
							}
						
						if(ray.collider.tag=="drop"){
							overspeed=18;
							
							AudioSource.PlayClipAtPoint(move[4], Vector3.zero);
						}
					}
					
					if(ray.collider==null){
						
						
						if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0){
						
						swype=1;
						
						}
						
						if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x>0){
						
						swype=-1;
						
						}
						
						
						
					}
					
					
				}
				
				if(Input.GetMouseButton(0)){
					
					
					// While the pointer is held, oldm climbs 0.1 per frame from -1, so the first
					// repeat comes after about twenty frames. Each repeat resets it to 0, so later
					// ones come about ten frames apart.
					oldm+=0.1f;
					
					if(oldm>1){
					RaycastHit2D ray= Physics2D.Raycast (Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward);
					
					if(ray.collider==null){
						
						
						if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0){
						
						swype=1;
						oldm=0;
							
						}
						
						if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x>0){
						
						swype=-1;
							oldm=0;
							
						}
						
						
						
					}
					}
					
				}
				
				// Release cancels drop speed and pending moves; S is read afterwards, so holding S
				// still drops.
				if(!Input.GetMouseButton(0)){
					overspeed=0;
					
					swype=0;
					rot=0;
					oldm=-1;
				}
				
				
				
				
				
				if(Input.GetKeyDown(KeyCode.A) || swype==1){
					gameObject.transform.position=new Vector2(
						gameObject.transform.position.x-1,
											 gameObject.transform.position.y);
					// Columns map as ceil(x + 3): spawn x -1 is column 2, and columns 0 to 6 cover
					// x -3 to 3. The step is undone when it leaves the board or the cell on this
					// row is filled.
					xx=Mathf.CeilToInt(gameObject.transform.position.x+3);
					
					
					gameObject.GetComponent<Animator>().SetTrigger("left");
					
					AudioSource.PlayClipAtPoint(move[1], Vector3.zero);
					
					swype=0;
					
					
					if(xx>-1){
					if(yy<10 && pole.pole[xx,yy].id!=0){
					gameObject.transform.position=new Vector2(
						gameObject.transform.position.x+1,
						gameObject.transform.position.y);
					}
					}
					else if(xx-1>-1){
						if(pole.pole[xx-1,yy].id!=0){
						gameObject.transform.position=new Vector2(
							gameObject.transform.position.x+1,
							gameObject.transform.position.y);
					}
					}
					
					
					else if(xx-2>-1){
						if(pole.pole[xx-2,yy].id!=0){
						gameObject.transform.position=new Vector2(
							gameObject.transform.position.x+1,
							gameObject.transform.position.y);
						}
						
						
					}
					
					
					if(xx<0){
						gameObject.transform.position=new Vector2(
							gameObject.transform.position.x+1,
							gameObject.transform.position.y);
					}
					
				}
				
				if(Input.GetKeyDown(KeyCode.D) || swype==-1){
					gameObject.transform.position=new Vector2(
						gameObject.transform.position.x+1,
											 gameObject.transform.position.y);
					xx=Mathf.CeilToInt(gameObject.transform.position.x+3);
					
					
					gameObject.GetComponent<Animator>().SetTrigger("right");
					
					AudioSource.PlayClipAtPoint(move[1], Vector3.zero);
					
					swype=0;
					
					if(xx<7){
					if(yy<10 && pole.pole[xx,yy].id!=0){
					gameObject.transform.position=new Vector2(
						gameObject.transform.position.x-1,
						gameObject.transform.position.y);
					}
					}
					else if(xx+1<7){
						if(pole.pole[xx+1,yy].id!=0){
						gameObject.transform.position=new Vector2(
							gameObject.transform.position.x-1,
							gameObject.transform.position.y);
						}
					}
						
						else if(xx+2<7){
							if(pole.pole[xx+2,yy].id!=0){
							gameObject.transform.position=new Vector2(
								gameObject.transform.position.x-1,
								gameObject.transform.position.y);
					}
					}
					
					if(xx>6){
						gameObject.transform.position=new Vector2(
							gameObject.transform.position.x-1,
							gameObject.transform.position.y);
					}
				}
				
				if(Input.GetKey(KeyCode.S)){
				
					overspeed=18;
				
				}
				
				if(Input.GetKeyDown(KeyCode.W) || rot==1){
					
					AudioSource.PlayClipAtPoint(move[0], Vector3.zero);
					
					// The ids are copied first so every assignment reads the old values: (a, b, c)
					// becomes (b, c, a).
					block[] box=new block[3];
					
					for(int a=0;a<3;a++){
						box[a]=pole3[a];
					}
					
					pole3[0].id=box[1].id;
					pole3[1].id=box[2].id;
					pole3[2].id=box[0].id;
					
					for(int a=0;a<3;a++){
						pole3[a].gbox.GetComponent<SpriteRenderer>().sprite=sp_box[pole3[a].id];
					}
					
				}
				}
			}
			
			gameObject.transform.position=new Vector2(
				gameObject.transform.position.x,
				gameObject.transform.position.y-(0.5f+overspeed)*Time.deltaTime);
			
			xx=Mathf.CeilToInt(gameObject.transform.position.x+3);
			if(xx>-1 && xx<7 && yy>-2 && yy<10){
				
				// Row -1 means the column passed the floor, so it fills rows 0 to 2. control is
				// cleared because Destroy only takes effect after this frame.
				if(yy==-1){
				
					pole.pole[xx,yy+1].id=pole3[0].id;
					
					pole.pole[xx,yy+1].gbox.
						GetComponent<Animator>().
						SetInteger("state", 1);
				
					pole.pole[xx,yy+2].id=pole3[1].id;
					
					pole.pole[xx,yy+2].gbox.
						GetComponent<Animator>().
						SetInteger("state", 1);
					
					
					pole.pole[xx,yy+3].id=pole3[2].id;
					
					pole.pole[xx,yy+3].gbox.
						GetComponent<Animator>().
						SetInteger("state", 1);
					
					
					AudioSource.PlayClipAtPoint(move[2], Vector3.zero);
					
					Destroy(gameObject);
					control=false;
					
				}
				
				if(yy>-1){
				// A filled cell at this row stops the column on top of it, in rows yy+1 to yy+3.
				// When the top would pass row 9, there is no room and the game ends instead.
				if(pole.pole[xx,yy].id !=0 && yy+3<10){
					
					
					pole.pole[xx,yy+1].id=pole3[0].id;
					
					pole.pole[xx,yy+1].gbox.
						GetComponent<Animator>().
						SetInteger("state", 1);
				
					pole.pole[xx,yy+2].id=pole3[1].id;
					
					pole.pole[xx,yy+2].gbox.
						GetComponent<Animator>().
						SetInteger("state", 1);
					
					
					pole.pole[xx,yy+3].id=pole3[2].id;
					
					pole.pole[xx,yy+3].gbox.
						GetComponent<Animator>().
						SetInteger("state", 1);
					
					
					AudioSource.PlayClipAtPoint(move[3], Vector3.zero);
					
					Destroy(gameObject);
					control=false;
				}
				
					if(pole.pole[xx,yy].id !=0 && yy+3>9){
					Destroy(gameObject);
					mt.gameover=true;
						control=false;
				}
				
				}
			}
		}
	}
}
