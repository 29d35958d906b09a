/*
 * Turns a bird's carried item into a random fruit with its own sprite, base score and bird speed,
 * and handles the player character catching it. Awake looks up the _Points score text, HenryPivot,
 * BonusBox and the DtH_Flybird at this object's root, so all of them must exist. On a Henry-tagged
 * trigger, a fruit spawns feathers and a poof and starts Henry's growth. It also adds a
 * combo-scaled score to the text, counts the fruit in DtH_GameUI and hides the whole bird. Update
 * keeps the bird's speed tied to the rolled type.
 */
using UnityEngine;

public class DtH_Powerup : MonoBehaviour {
	
	public AudioClip AcNomNom;
	public enum Powerup
	{
		NOTHING=0,
		STRAWBERRY=1,
		GRAPE=2,
		BANANA=3,
		CHERRY=4,
		MELON=5
	}
	
	public DtH_Flybird DtHParentBird;
	public DtH_Henry DtHHenryAttributes;
	/// <summary>
	/// Eating reads this tracker's iCombo and writes the eaten fruit's index to its iNommedFruit.
	/// </summary>
	DtH_BonusBox DtHBonusBox;
	
	public GameObject GoPoof;
	GameObject GoHenry;
	public GameObject GoFeather;
	IRagePixel RpPowerup;
	
	/// <summary>
	/// Update and SetBirdAttribute read this rolled index rather than state, so the bird keeps its
	/// speed after state is reset to NOTHING on eating.
	/// </summary>
	public int iPowerupTypes;
	float fSoundVolume;
	/// <summary>
	/// When true, the next Update restores state and sprite from iPowerupTypes, making the fruit
	/// edible again, then clears the flag.
	/// </summary>
	public bool bAted;
	 
	GameObject GoUI;
	GameObject GoParent;
	
	public Powerup state;
	public int iScoreValue;
	public int iTempScore;

	void Awake()
	{
		// Its guiText must hold a plain integer, because eating parses it with int.Parse, which
		// throws otherwise.
		GoUI = GameObject.Find("_Points");
		
		// Sound Volume is kept as a percentage: a saved 80 gives 0.8.
		fSoundVolume = 0.01f *PlayerPrefs.GetFloat("Sound Volume");
		audio.volume = fSoundVolume;		
		
		DtHParentBird = transform.root.gameObject.GetComponent<DtH_Flybird>();
		DtHHenryAttributes = GameObject.Find("HenryPivot").GetComponent<DtH_Henry>();
		DtHBonusBox = GameObject.Find("BonusBox").GetComponent<DtH_BonusBox>();
		GoHenry = GameObject.Find("HenryPivot");
	}
	
	void Start () 
	{
		iPowerupTypes = Random.Range(0,6);
		
		RpPowerup = GetComponent<RagePixelSprite>();
		RpPowerup.SetSize(18,18);
		
		// The first switch maps the index to the enum. The second sets the base score and sprite:
		// nothing 0, strawberry 25, grape 50, banana 75, cherry 115, melon 150.
		switch(iPowerupTypes)
		{
			case(0): state = Powerup.NOTHING; break;
			case(1): state = Powerup.STRAWBERRY; break;
			case(2): state = Powerup.GRAPE; break;
			case(3): state = Powerup.BANANA; break;
			case(4): state = Powerup.CHERRY; break;			
			case(5): state = Powerup.MELON; break;
		}
		
		switch(state)
		{
			case(Powerup.NOTHING):
				iScoreValue = 0;
				RpPowerup.SetSprite("sNothing");
			break;
			
			case(Powerup.STRAWBERRY):
				iScoreValue = 25;
				RpPowerup.SetSprite("sStrawberry");
			break;
			
			case(Powerup.GRAPE):
				iScoreValue = 50;
				RpPowerup.SetSprite("sGrape");
			break;
			
			case(Powerup.BANANA):
				iScoreValue = 75;
				RpPowerup.SetSprite("sBanana");
			break;
			
			case(Powerup.CHERRY):
				iScoreValue = 115;
				RpPowerup.SetSprite("sCherry");
			break;			
			
			case(Powerup.MELON):
				iScoreValue = 150;
				RpPowerup.SetSprite("sMelon");
			break;			
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Only colliders tagged Henry react. After the switch handles the fruit, the code below it
		// runs for every state.
		if(col.tag == "Henry")
		{
			switch(state)
			{
				case Powerup.NOTHING:
					// An empty catch writes -2 to iNommedFruit, where fruits write 0 to 4.
					// Feathers and the poof appear only while the bird is still visible, so
					// touching an already eaten bird shows nothing.
					DtHBonusBox.iNommedFruit = -2;
					if(DtHParentBird.renderer.enabled ==true)
					{
						for(int i=0; i<5; i++)
						{
							Instantiate(GoFeather, transform.position, Quaternion.identity);
						}
						Instantiate(GoPoof, transform.position, GoPoof.transform.rotation);
					}
					iScoreValue = 0;
					break;
					
				case Powerup.STRAWBERRY:
					// Every fruit case follows one sequence. It records its index in iNommedFruit
					// and spawns five feathers and a poof. It flags Henry as having eaten, with
					// fGrowTimer 5 and 0.01 more fComboScaleCount. It then plays the bite sound,
					// adds score, hides the bird, bumps that fruit's DtH_GameUI counter and resets
					// state to NOTHING, so a later touch scores nothing.
					DtHBonusBox.iNommedFruit = 0;
					for(int i=0; i<5; i++)
					{
						Instantiate(GoFeather, transform.position, Quaternion.identity);
					}
					Instantiate(GoPoof, transform.position, GoPoof.transform.rotation);
					
					//HENRY GROWS
					DtHHenryAttributes.bHasNommed = true;
					DtHHenryAttributes.bCurrentNommed = true;
					
					DtHHenryAttributes.fGrowTimer= 5;
					DtHHenryAttributes.fComboScaleCount +=0.01f;
					
					audio.PlayOneShot(AcNomNom);
					
					//SCORE
					iScoreValue = 25+(25*DtHBonusBox.iCombo);
					// The added value is base × (1 + iCombo): a strawberry at iCombo 2 adds 25 +
					// 25 × 2 = 75, so a displayed 100 becomes 175.
					iTempScore = int.Parse(GoUI.guiText.text) + iScoreValue;
					
					GoUI.guiText.text = string.Empty +iTempScore;
					
					//DISABLE RENDERER
					DtHParentBird.renderer.enabled = false;
					
					//GUI:
					GoUI.GetComponent<DtH_GameUI>().iStrawberry++;
					
					//FINALLY
					state = Powerup.NOTHING;
					break;		
					
					
                // Same sequence with index 1 and base 50, so a grape at iCombo 1 adds 100.
                case Powerup.GRAPE:
					DtHBonusBox.iNommedFruit = 1;
					for(int i=0; i<5; i++)
					{
					    Instantiate(GoFeather, transform.position, Quaternion.identity);
					}
                    Instantiate(GoPoof, transform.position, GoPoof.transform.rotation);
					
					//HENRY GROWS
					DtHHenryAttributes.bHasNommed = true;
                    DtHHenryAttributes.bCurrentNommed = true;

                    DtHHenryAttributes.fGrowTimer= 5;
                    DtHHenryAttributes.fComboScaleCount +=0.01f;

                    //SOUND
					audio.PlayOneShot(AcNomNom);
					
					//SCORE
					iScoreValue = 50+(50*DtHBonusBox.iCombo);
                    iTempScore = int.Parse(GoUI.guiText.text) + iScoreValue;
					
					GoUI.guiText.text = string.Empty +iTempScore;

					//DISABLE RENDERER
					DtHParentBird.renderer.enabled = false;
					
					//GUI:
					GoUI.GetComponent<DtH_GameUI>().iGrape++;
					
					//FINALLY
					state = Powerup.NOTHING;
                break;			
				
                case Powerup.BANANA:
					DtHBonusBox.iNommedFruit = 2;
					for(int i=0; i<5; i++)
					{
					    Instantiate(GoFeather, transform.position, Quaternion.identity);
					}
                    Instantiate(GoPoof, transform.position, GoPoof.transform.rotation);

				//HENRY GROWS
					DtHHenryAttributes.bHasNommed = true;
                    DtHHenryAttributes.bCurrentNommed = true;

                    DtHHenryAttributes.fGrowTimer= 5;
                    DtHHenryAttributes.fComboScaleCount +=0.01f;

                    //SOUND
					audio.PlayOneShot(AcNomNom);
					
					//SCORE
					iScoreValue = 75+(75*DtHBonusBox.iCombo);
                    iTempScore = int.Parse(GoUI.guiText.text) + iScoreValue;
					
					GoUI.guiText.text = string.Empty +iTempScore;

					//DISABLE RENDERER
					DtHParentBird.renderer.enabled = false;
					
					//GUI:
					GoUI.GetComponent<DtH_GameUI>().iBanana++;
					
					//FINALLY
					state = Powerup.NOTHING;
                break;				
				
                // Index 3 with base 115, so a cherry at iCombo 3 adds 115 + 345 = 460.
                case Powerup.CHERRY:
					DtHBonusBox.iNommedFruit = 3;

					for(int i=0; i<5; i++)
					{
					    Instantiate(GoFeather, transform.position, Quaternion.identity);
					}
                    Instantiate(GoPoof, transform.position, GoPoof.transform.rotation);
					
					//HENRY GROWS
					DtHHenryAttributes.bHasNommed = true;
                    DtHHenryAttributes.bCurrentNommed = true;

                    DtHHenryAttributes.fGrowTimer= 5;
                    DtHHenryAttributes.fComboScaleCount +=0.01f;

                    //SOUND
					audio.PlayOneShot(AcNomNom);
					
					//SCORE
					iScoreValue = 115+(115*DtHBonusBox.iCombo);
                    iTempScore = int.Parse(GoUI.guiText.text) + iScoreValue;
					
					GoUI.guiText.text = string.Empty +iTempScore;

					//DISABLE RENDERER
					DtHParentBird.renderer.enabled = false;
					
					//GUI:
					GoUI.GetComponent<DtH_GameUI>().iCherry++;
					
					//FINALLY
					state = Powerup.NOTHING;
                break;			
				
                case Powerup.MELON:
					DtHBonusBox.iNommedFruit = 4;

					for(int i=0; i<5; i++)
					{
					    Instantiate(GoFeather, transform.position, Quaternion.identity);
					}
                    Instantiate(GoPoof, transform.position, GoPoof.transform.rotation);
					
					//HENRY GROWS
					DtHHenryAttributes.bHasNommed = true;
                    DtHHenryAttributes.bCurrentNommed = true;

                    DtHHenryAttributes.fGrowTimer= 5;
                    DtHHenryAttributes.fComboScaleCount +=0.01f;

                    //SOUND
					audio.PlayOneShot(AcNomNom);
					
					//SCORE
					iScoreValue = 150+(150*DtHBonusBox.iCombo);
                    iTempScore = int.Parse(GoUI.guiText.text) + iScoreValue;
					
					GoUI.guiText.text = string.Empty +iTempScore;
					
					//DISABLE RENDERER
					DtHParentBird.renderer.enabled = false;
					
					//GUI:
					GoUI.GetComponent<DtH_GameUI>().iMelon++;
					
					//FINALLY
					state = Powerup.NOTHING;
                break;	
            }
			// The bonus square matches the eaten fruit's index too.
			GameObject.Find("BonusSquare").GetComponent<DtH_BonusFruit>().iNommedFruit = DtHBonusBox.iNommedFruit;
			
			//DISABLES ALL ENEMIES:
			Renderer[] rends = DtHParentBird.GetComponentsInChildren<Renderer>();
		    // Runs for every state, NOTHING included. It hides the bird and all its descendants,
		    // this fruit too when it has a renderer.
		    foreach (Renderer rend in rends) 
			{
			    rend.enabled = false;
			} 
			
			//LETS HENRY BACK TO BASE SCALE
			if(GoHenry.transform.localScale.x<=1)
			{
				// Only a Henry at or below X scale 1 is snapped to exactly (1,1,1); a larger Henry
				// keeps his size.
				GoHenry.transform.localScale = new Vector3(1,1,1);
			}
		}
	}
	
	void Update () 
	{
		// For example, index 3 restores BANANA and the sBanana sprite.
		if(bAted == true)
		{
			switch(iPowerupTypes)
			{
				case(0): state = Powerup.NOTHING; RpPowerup.SetSprite("sNothing"); break;
				case(1): state = Powerup.STRAWBERRY; RpPowerup.SetSprite("sStrawberry"); break;
				case(2): state = Powerup.GRAPE; RpPowerup.SetSprite("sGrape"); break;
				case(3): state = Powerup.BANANA; RpPowerup.SetSprite("sBanana"); break;
				case(4): state = Powerup.CHERRY; RpPowerup.SetSprite("sCherry"); break;			
				case(5): state = Powerup.MELON; RpPowerup.SetSprite("sMelon"); break;
			}
			
			bAted = false;
		}
		
		// Runs every frame, so the bird's speed always follows the rolled index, eaten or not.
		SetBirdAttribute(iPowerupTypes);
	}
	
	/// <summary>
	/// Sets the parent bird's fBirdSpeed from a type index. Nothing gets 70, then strawberry to
	/// melon get 50, 60, 70, 80 and 90. Any other index leaves the speed unchanged.
	/// </summary>
	public void SetBirdAttribute(int iPowerupType)
	{
		switch(iPowerupType)
		{
			case(0):
				DtHParentBird.fBirdSpeed = 70f;
			break;
			
			case(1):
				DtHParentBird.fBirdSpeed = 50f;
			break;
			
			case(2):
				DtHParentBird.fBirdSpeed = 60f;
			break;
			
			case(3):
				DtHParentBird.fBirdSpeed = 70f;
			break;
			
			case(4):
				DtHParentBird.fBirdSpeed = 80f;
			break;			
			
			case(5):
				DtHParentBird.fBirdSpeed = 90f;
			break;			
		}
	}
}
