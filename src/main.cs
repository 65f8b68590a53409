/*
 * Runs a 7 by 10 falling-block grid whose state lives in pole, while the gbox objects only display
 * it. Start builds the grid and calls n every 0.15 seconds. n marks lines of three or more
 * matching cells, and whole colours cleared by special ids on the bottom row, schedules remover
 * and lets blocks fall. remover explodes marked cells and adds score and mana. Update animates the
 * score, runs the full-mana sweep, handles game over, redraws sprites from ids and spawns block3.
 */
using UnityEngine;

public class main : MonoBehaviour {

public RuntimeAnimatorController animc;
/// <summary>
/// One cell: id is the block kind, 0 when empty, and r is 1 while the cell waits for remover.
/// </summary>
public struct block{
	public int r;
	public int id;
	public GameObject gbox;
}
 
public GameObject gbox;


public Sprite box;
public Sprite[] sp_box;
public Color32[] color;
public GameObject block3;

public GameObject score;
public GameObject debug_text;

/// <summary>
/// Indexed [column 0..6, row 0..9]; row 0 is the bottom, the row blocks fall toward.
/// </summary>
public block[,] pole;

/// <summary>
/// Cleared when a spark strikes and set again by remover; Update spawns block3 only while it is
/// true.
/// </summary>
private bool create = true;

public GameObject boom;
public GameObject miniboom;
public Material[] t_boom;

public AudioClip aboom;
public GameObject spark;

public GameObject enerbar;
public bool fullenerbar;
/// <summary>
/// Next bottom-row column the sweep strikes. It is left at 6 when a sweep ends, so the idle branch
/// runs remover once and then resets it to 0.
/// </summary>
public int enex;

private bool gameover;

	// Use this for initialization
	void Start () 
	{
		pole = new block[7,10];
		

		GameObject deb = new GameObject("debug");

		for (int i = 0; i < 7; ++i)
		{
			for (int j = 0; j < 10; ++j)
			{
				// Cell (i, j) sits at (i - 3, j - 4.5), one unit apart: (0,0) is at (-3,-4.5) and
				// (6,9) at (3,4.5).
				GameObject go = Instantiate(gbox,new Vector2(i - 3f,j - 4.5f),new Quaternion()) as GameObject;
				
				GameObject go_debug = Instantiate(debug_text,new Vector3(i - 3f,j - 4.5f,-1),new Quaternion()) as GameObject;

				//Add animc



				go.AddComponent<Animator>().runtimeAnimatorController = animc;



				go.GetComponent<Animator>().SetInteger("state",2);
				//take color
				int ic = Random.Range(1,color.Length);

				// Cells start empty; the random sprite set below is overwritten on the first
				// Update, which draws sp_box[id].
				pole[i,j].id = 0;
				pole[i,j].gbox = go;
				go.GetComponent<SpriteRenderer>().sprite = sp_box[ic];
				go.name = i.ToString() + "x" + j.ToString();
				go.transform.parent = this.gameObject.transform;




				
				
				go.GetComponent<SpriteRenderer>().sortingOrder = -20 + j;
				
				go_debug.name = i.ToString() + "d" + j.ToString();
				go_debug.transform.parent = deb.transform;
			}
		}

			this.InvokeRepeating("n",0.15f,0.15f);

	}

	/// <summary>
	/// Empties every cell with r == 1, reading color[id] for its explosion before resetting id.
	/// Many calls may be queued for one batch; a call that finds no marks adds nothing and only
	/// sets create.
	/// </summary>
	void remover(){


		int sc = 0;

		for (int ix = 0; ix < 7; ++ix){

			for (int ij = 0; ij < 10; ++ij){



				if(pole[ix,ij].r == 1){

					pole[ix,ij].gbox.GetComponent<SpriteRenderer>().sprite = sp_box[0];
					
					

					GameObject boom_g = Instantiate(boom, pole[ix,ij].gbox.transform.position, new Quaternion()) as GameObject;
					
					boom_g.GetComponent<ParticleSystem>().startColor = color[pole[ix,ij].id];

					Destroy(boom_g,2f);



					//boom sound

					AudioSource.PlayClipAtPoint(aboom, Vector3.zero);


					pole[ix,ij].id = 0;
					pole[ix,ij].r = 0;
					mt.xBlock++;

					mt.boom = true;

					sc += 1;

				}
			}
		}

		create = true;

		// sc counts marked cells across the whole grid. Any removal gives 5 score, and more than
		// three gives 50 more. Exactly four adds 3 mana and mt.x4; five or more adds 2 mana per
		// cell and mt.x5. Example: sc = 5 gives 55 score and 10 mana.
		if(sc > 0){
		
			mt.score += 5;

		
			if(sc > 3){
				
				mt.score += 50;
				
			}
		
			if(sc == 4){
				
				mt.mana += 3;
				
			}
		
			if(sc > 4){
				
				mt.mana += 2 * sc;
				
			}

			if(sc == 4){
			
				mt.x4++;
			
			}
			
			if(sc > 4){
				
				mt.x5++;
				
			}
		}

	}

	//3 block check
	void n(){

		for (int ix = 0; ix < 7; ++ix){

			for (int ij = 0; ij < 10; ++ij){

				int xcount = 0;

				int[,] xc = new int[7,10];
				int[,] yc = new int[7,10];
				int[,] tr = new int[7,10];

				float d = 0;

				int ycount = 0;

				int[,] xc2 = new int[7,10];
				int[,] xc3 = new int[7,10];

				int xcount2 = 0;
				
				int xcount3 = 0;

				// For each colour c from 1 to 6, walks right from the start while cells match c.
				// Runs of all colours are pooled in xc, so ids 7, 7, 2 mark three cells through c
				// = 2.
				for(int c = 1; c < 7; ++c){
					for (int tx = 0; tx < 7; ++tx){

						//without diagonal


						if(ix + tx < 7){



							// A cell matches c if its id is c, is 7 (any colour), or is the
							// special id paired with c: 8 with 1, 9 with 4, 10 with 3. Empty cells
							// end a run.
							if(pole[ix + tx,ij].id == c || pole[ix + tx,ij].id == 7 || (c == 1 && pole[ix + tx,ij].id == 8) || (c == 4 && pole[ix + tx,ij].id == 9) || (c == 3 && pole[ix + tx,ij].id == 10)){


								xcount += 1;
								xc[ix + tx,ij] = pole[ix + tx,ij].id;

							}
							else{
								break;
							}

						}


					}
				}

				for(int c = 1; c < 7; ++c){
					for (int tx = 0; tx < 10; ++tx){

						//without diagonal


						if(ij + tx < 10){



							if(pole[ix,ij + tx].id == c || pole[ix,ij + tx].id == 7 || (c == 1 && pole[ix,ij + tx].id == 8) || (c == 4 && pole[ix,ij + tx].id == 9) || (c == 3 && pole[ix,ij + tx].id == 10)){


								ycount += 1;
								yc[ix,ij + tx] = pole[ix,ij + tx].id;

							}
							else{
								break;
							}

						}

					}

				}



				for(int c = 1; c < 7; ++c){
					for (int tx = 0; tx < 10; ++tx){

						if(ij + tx < 10 && tx + ix < 7){
							
							if(pole[ix + tx,tx + ij].id == c || pole[ix + tx,tx + ij].id == 7 || (c == 1 && pole[ix + tx,tx + ij].id == 8) || (c == 4 && pole[ix + tx,tx + ij].id == 9) || (c == 3 && pole[ix + tx,tx + ij].id == 10)){
								
								xc2[ix + tx,tx + ij] = pole[ix + tx,tx + ij].id;
								
								
							}
							else{
								break;
							}
							
						}
							
					}
						
				}



				// Starts at the mirrored column 6 - ix and steps left as it climbs, so ix = 1, ij
				// = 0 visits (5,0), (4,1), (3,2).
				for(int c = 1; c < 7; ++c){
					for (int tx = 0; tx < 10; ++tx){

						if(tx + ij < 10 && 6 - tx - ix < 7 && 6 - tx - ix > -1){

							if(pole[6 - tx - ix,tx + ij].id == c || pole[6 - tx - ix,tx + ij].id == 7 || (c == 1 && pole[6 - tx - ix,tx + ij].id == 8) || (c == 4 && pole[6 - tx - ix,tx + ij].id == 9) || (c == 3 && pole[6 - tx - ix,tx + ij].id == 10)){
								
								xc3[6 - tx - ix,tx + ij] = pole[6 - tx - ix,tx + ij].id;
								
								
							}
							else{
								break;
							}
							
						}
							
					}
						
				}




				// A special block on the bottom row clears its colour everywhere: 8 collects ids 1
				// and 8 into tr, 9 collects ids 4 and 9, and 10 collects ids 3 and 10. d records
				// its column.
				if(pole[ix,0].id == 8){

					for (int tx = 0; tx < 7; ++tx){
						for (int ty = 0; ty < 10; ++ty){


							if(pole[tx,ty].id == 1 || pole[tx,ty].id == 8){
								tr[tx,ty] = pole[tx,ty].id;
								d = ix;
							}
						}
					}
				}


				if(pole[ix,0].id == 9){
					
					for (int tx = 0; tx < 7; ++tx){
						for (int ty = 0; ty < 10; ++ty){
							
							
							if(pole[tx,ty].id == 4 || pole[tx,ty].id == 9){
								tr[tx,ty] = pole[tx,ty].id;
								d = ix;
							}
						}
					}
				}



				if(pole[ix,0].id == 10){
					
					for (int tx = 0; tx < 7; ++tx){
						for (int ty = 0; ty < 10; ++ty){
							
							
							if(pole[tx,ty].id == 3 || pole[tx,ty].id == 10){
								tr[tx,ty] = pole[tx,ty].id;
								d = ix;
							}
						}
					}
				}
	

				ycount = 0;
				xcount = 0;
				int trk = 0;
				xcount2 = 0;
				xcount3 = 0;
				for (int tx = 0; tx < 7; ++tx){
					for (int ty = 0; ty < 10; ++ty){
						if(xc2[tx,ty] > 0){
							xcount2 += 1;
						}

						if(yc[tx,ty] > 0){
							ycount += 1;
						}

						if(xc[tx,ty] > 0){
							xcount += 1;
						}

						if(tr[tx,ty] > 0){
							trk += 1;
						}

						if(xc3[tx,ty] > 0){
							xcount3 += 1;
						}
					}
				}

				// Each cell of a line of three or more gets remover in 0.3 seconds and r = 1.
				// Damage plays only if r was 0, so cells shared by two lines animate once.
				if(xcount2 > 2){
					
					for (int ci = 0; ci < 7; ++ci){
						for (int cj = 0; cj < 10; ++cj){
							if(xc2[ci,cj] > 0){


								Invoke("remover",0.3f);

								if(pole[ci,cj].r == 0){

									pole[ci,cj].gbox.GetComponent<Animator>().SetTrigger("damage");

								}

								pole[ci,cj].r = 1;


								//by sprite anim
								if(pole[ci,cj].id == 8 || pole[ci,cj].id == 9 || pole[ci,cj].id == 10){
									
									// Special ids are unmarked again: a line match never removes
									// them, only the tr clear does.
									pole[ci,cj].r = 0;
								}

							}
						}
					}
					
				}

				if(xcount3 > 2){
					
					for (int ci = 0; ci < 7; ++ci){
						for (int cj = 0; cj < 10; ++cj){
							if(xc3[ci,cj] > 0){


								Invoke("remover",0.3f);

								if(pole[ci,cj].r == 0){

									pole[ci,cj].gbox.GetComponent<Animator>().SetTrigger("damage");

								}

								pole[ci,cj].r = 1;


								//by sprite anim
								if(pole[ci,cj].id == 8 || pole[ci,cj].id == 9 || pole[ci,cj].id == 10){
									
									pole[ci,cj].r = 0;
								}

							}
						}
					}

				}

				
				//spark!!!!
				if(trk > 0){
					
					for (int ci = 0; ci < 7; ++ci){
						for (int cj = 0; cj < 10; ++cj){
							if(tr[ci,cj] > 0){

								// Each newly hit cell scores 5 and adds to mt.xKristal. It scores
								// 50 more when over three cells are hit, and it draws a spark from
								// the bottom cell of column d.
								Invoke("remover",0.5f);

								if(pole[ci,cj].r == 0){

									mt.score += 5;
									mt.xKristal += 1;

									if(trk > 3){
										
										mt.score += 50;
										
									}

									//!!!!creator of spark

									GameObject n = Instantiate(spark, new Vector3(d - 3,-4.5f,10), new Quaternion()) as GameObject;
									// The second point is the target's offset from the start: with
									// d = 2 and target (5,3) it is (3,3).
									n.GetComponent<LineRenderer>().SetPosition(1,new Vector3(ci - d, cj ,10));

									create = false;
									
									pole[ci,cj].gbox.GetComponent<Animator>().SetTrigger("damage");
									
									//miniboom spark




									GameObject miniboom_g = Instantiate(miniboom, pole[ci,cj].gbox.transform.position, new Quaternion()) as GameObject;


									Destroy(miniboom_g,1f);

								}

								pole[ci,cj].r = 1;

							}
						}
					}
					
				}

				if(xcount > 2){
					
					for (int ci = 0; ci < 7; ++ci){
						for (int cj = 0; cj < 10; ++cj){
							if(xc[ci,cj] > 0){

								Invoke("remover",0.3f);

								if(pole[ci,cj].r == 0){

									pole[ci,cj].gbox.GetComponent<Animator>().SetTrigger("damage");

								}

								pole[ci,cj].r = 1;


								//by sprite anim
								if(pole[ci,cj].id == 8 || pole[ci,cj].id == 9 || pole[ci,cj].id == 10){
									
									pole[ci,cj].r = 0;
								}

							}
						}
					}
					
				}

				if(ycount > 2){
					
					for (int ci = 0; ci < 7; ++ci){
						for (int cj = 0; cj < 10; ++cj){
							if(yc[ci,cj] > 0){


								Invoke("remover",0.3f);

								if(pole[ci,cj].r == 0){

									pole[ci,cj].gbox.GetComponent<Animator>().SetTrigger("damage");

								}

								pole[ci,cj].r = 1;


								//by sprite anim
								if(pole[ci,cj].id == 8 || pole[ci,cj].id == 9 || pole[ci,cj].id == 10){
									
									pole[ci,cj].r = 0;
								}

							}
						}
					}
					
				}

			}
		}

		// Gravity scans each column top-down and moves a block into an empty cell below. A moved
		// block is rechecked at its new row and can fall through a whole gap in one pass, while
		// the block above it follows on a later tick. Only ids move.
		for (int ci = 0; ci < 7; ++ci){
			for (int cj = 9; cj > -1; --cj){

				if(cj - 1 > -1 && pole[ci,cj].id > 0 && pole[ci,cj - 1].id == 0){


					pole[ci,cj - 1].gbox.GetComponent<Animator>().SetTrigger("build");

					pole[ci,cj - 1].id = pole[ci,cj].id;
					pole[ci,cj].id = 0;

				}
			}
		}





	}


	void loadgameover(){
		Application.LoadLevel("acv_finish");
	}
	

	
	// Update is called once per frame
	void Update () {

		//mana set

		if(Input.GetKeyDown(KeyCode.Space))
		{
			mt.mana = 100;
		}


		// The shown score climbs by 5 per frame and is clamped to mt.score: from 40 toward 52 it
		// shows 45, 50, then 52. Its text must parse as an integer.
		if(int.Parse(score.GetComponent<TextMesh>().text) < mt.score){
			
			int c = int.Parse(score.GetComponent<TextMesh>().text);
			
			score.GetComponent<TextMesh>().text = (c + 5).ToString();
			
			
			c = int.Parse(score.GetComponent<TextMesh>().text);
			
			if(c > mt.score){
				
				score.GetComponent<TextMesh>().text = mt.score.ToString();
				
			}
			
			
		}




		//mana



		if(mt.mana >= 100){
			
			mt.mana = 100;
			
			fullenerbar = true;
			
			
			
		}
		
		enerbar.transform.localScale = new Vector3(1f,mt.mana / 100f,1f);
		
		if(fullenerbar){
			
			
			mt.mana= mt.mana - 10;
			
			if(mt.mana <= 0){
				
				mt.mana= 0;
				
			}
			
			// Every fifth frame, an occupied, unmarked bottom cell of column enex is struck from a
			// random ener-tagged object, marked r = 1 and flagged in mt.spark.
			if(Time.frameCount % 5 == 0)
			{
				
				if(pole[enex,0].id > 0 && pole[enex,0].r == 0){
					
					
					GameObject[] enerstr = GameObject.FindGameObjectsWithTag("ener");
					
					GameObject randenerstr = enerstr[Random.Range(0,(enerstr.Length))];
					
					
					GameObject n = Instantiate(spark, new Vector3(randenerstr.transform.position.x,randenerstr.transform.position.y,10), new Quaternion()) as GameObject;
					n.GetComponent<LineRenderer>().SetPosition(1,new Vector3(enex - randenerstr.transform.position.x - 3,-randenerstr.transform.position.y - 4.5f,10));
					
					create = false;
					
					pole[enex,0].gbox.GetComponent<Animator>().SetTrigger("damage");
					
					//miniboom spark
					
					
					
					
					GameObject miniboom_g = Instantiate(miniboom, pole[enex,0].gbox.transform.position, new Quaternion()) as GameObject;
					
					
					Destroy(miniboom_g,1f);
					
					pole[enex,0].r = 1;
					
					
					
					
					mt.spark = true;
					
				}
				
				enex = enex + 1;
				
				if(enex > 6){
					
					
					fullenerbar = false;
					enex = 6;
					
					mt.mana = 0;
					
				}
				
			}
		}
		
		else{
			//reset enex
			
			if(enex == 6){
				
				// First idle frame after a sweep: removes the struck cells once and counts the
				// sweep in mt.xmana.
				Invoke("remover",0.4f);

				mt.xmana++;
				
			}
			
			enex = 0;
			
			
			
		}
		

	
		//gameover
		if(mt.gameover && !gameover)
		{
			// Runs once: marks every cell, clears them after 0.4 seconds and loads acv_finish
			// after 2.
			for (int i = 0; i < 7; ++i)
			{
				for (int j = 0; j < 10; ++j)
				{
					
					//boom_anim
					pole[i,j].gbox.GetComponent<Animator>().SetTrigger("damage");
					
					pole[i,j].r = 1;
				}
			}
			
			gameover = true;

			Invoke("remover",0.4f);
			Invoke("loadgameover",2f);
			
		}
		
		
		
		
		//check table
		for (int i = 0; i < 7; ++i)
		{
			for (int j = 0; j < 10; ++j)
			{

				// sp_box needs an entry for every id that can be stored; index 0 is the empty
				// look.
				pole[i,j].gbox.GetComponent<SpriteRenderer>().sprite = sp_box[pole[i,j].id];
			}
		}





		if(create)
		{
			
			// block3 spawns only while create is set, the game is neither over nor paused, and no
			// 3block-tagged object exists.
			if(!mt.gameover && !mt.pause && GameObject.FindGameObjectWithTag("3block") == null){
				
				Instantiate(block3,new Vector2(),new Quaternion());
				
			}
			
		}
	}
}
