/*
 * One swipeable page of store item cards, placed 500 units apart along X. Setting idStr plays a
 * sound if the value changed, then AnimujKarte sets up that card, slides the page elastically to
 * it, and 0.25 s later hides the other cards. Next and Back come from swipes or the BtnNext
 * buttons this page claims in OnEnable, and they keep idStr between 0 and ItemsSkr.Count-1.
 * UpdateKolorowBut dims a side button when there is no card that way.
 */
using UnityEngine;
using System.Collections.Generic;

public class Strona : MonoBehaviour {
	public List<ItemStore> ItemsSkr;

		public int idStrTemp; 
	public int idStr{get{return idStrTemp;}set{
		if(idStrTemp != value){
			AudioManager.instance.Audio1FromString("DOOR",1,1);
				}

			idStrTemp = value;
			AnimujKarte( idStrTemp);
		}}
	public bool Bank;
	bool bylSwipe;

	void OnEnable(){
		Store.instance.ButonL.StronaSkr = this;
		Store.instance.ButonR.StronaSkr = this;
		EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_Swipe);
		EasyTouch.On_TouchUp += new EasyTouch.TouchUpHandler(On_TouchUp);

		// On a Bank page when Master.instance.Android is false, the first card is destroyed once and
		// the next card is moved to x 0 and shown. The Count > 1 check keeps at least one card.
		if(Bank && !Master.instance.Android && ItemsSkr.Count > 1){
						Destroy (ItemsSkr [0].gameObject);
						ItemsSkr.RemoveAt (0);
			ItemsSkr [0].transform.localPosition  = new Vector3 (0, ItemsSkr [0].transform.localPosition.y, ItemsSkr [0].transform.localPosition.z);
			ItemsSkr [0].gameObject.SetActive (true);
			Bank = false;
					}

		PlayerManager.instance.OdswiezDostepneProdukty ();
		// Assigning the current value runs AnimujKarte again, so the page lands on its card
		// without the sound.
		idStr = idStrTemp;
		UpdateKolorowBut ();
	}

	void Start(){
	}

	void OnDisable(){
		EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(On_Swipe);
		EasyTouch.On_TouchUp -= new EasyTouch.TouchUpHandler(On_TouchUp);
	}
	
	void On_Swipe(Gesture gesture)  
	{
		// bylSwipe allows one page step per touch and is cleared in On_TouchUp.
		if(gesture.swipe == EasyTouch.SwipeType.Right && !bylSwipe){
			Back();
			bylSwipe = true;
				}
		
		if(gesture.swipe == EasyTouch.SwipeType.Left && !bylSwipe){
			Next ();
			bylSwipe = true;
				}
	}

	void On_TouchUp(Gesture gesture){
		bylSwipe = false;
	}

	public void Next(){
		if(idStr < ItemsSkr.Count-1){
			AudioManager.instance.Audio1FromString("Whoosh",1,1);
			idStr ++;
		}
		UpdateKolorowBut ();
		}
		
	public void Back(){
		if(idStr > 0){
				AudioManager.instance.Audio1FromString("Whoosh",1,1);
				idStr--;
				}
		UpdateKolorowBut ();
		}

	void UpdateKolorowBut(){
		if (idStr == 0) {
						Store.instance.ButonL.Sprajt.color = new Color (1, 1, 1, 0.2f);
						Store.instance.ButonR.Sprajt.color = new Color (1, 1, 1, 1);
				}
		else{ 
			if(idStr == ItemsSkr.Count -1){
				Store.instance.ButonL.Sprajt.color = new Color (1, 1, 1, 1);
				Store.instance.ButonR.Sprajt.color = new Color (1, 1, 1, 0.2f);
			} else if(idStr > 0 && idStr < ItemsSkr.Count-1){
				Store.instance.ButonL.Sprajt.color = new Color (1, 1, 1, 1);
				Store.instance.ButonR.Sprajt.color = new Color (1, 1, 1, 1);
			}
		}

		// A single card is both first and last, so both buttons are dimmed.
		if(idStr == 0 && idStr == ItemsSkr.Count -1){
			Store.instance.ButonL.Sprajt.color = new Color (1, 1, 1, 0.2f);
			Store.instance.ButonR.Sprajt.color = new Color (1, 1, 1, 0.2f);
		}
	}

	GoTween Anim;
	GoTween Anim2;
	void AnimujKarte(int id){
		ItemsSkr[id].StartSetup();
				ItemsSkr[id].SetButtons();

				if(Anim!=null){	
					Anim.destroy();
				}
				if(Anim2!=null){
					Anim2.destroy();
				}		

		ItemsSkr[id].gameObject.SetActive (true);

		// Slides the page so card id sits at x 0; for example, id 2 moves it to local x -1000.
		float pozY = -(id * 500);
				Go.defaultEaseType = GoEaseType.ElasticOut; 
				Anim = Go.to(transform, 1.5f, new GoTweenConfig ()
				                                                 .localPosition (new Vector3 (pozY, 0, 0), false)); 

				Go.defaultEaseType = GoEaseType.Linear; 
				Anim2 = Go.to(transform, 0.25f, new GoTweenConfig ()
				                                        .onComplete((AbstractGoTween c) => {NaKoniec(id);}));
		}

	void NaKoniec(int id){
		int i = 0;
		foreach(ItemStore st in ItemsSkr){
			if(i!=id){
				st.gameObject.SetActive(false);
				
			}
			
			i++;
			}
		}
}
