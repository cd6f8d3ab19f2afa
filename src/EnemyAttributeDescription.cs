/*
 * Shows a popup describing a touched enemy: its name, element icon, defence value with an icon
 * and, for bosses, a description. Start builds every piece once into static fields and a
 * DialogBoxItem, so it must run before Display is called. Display stores the enemy and schedules
 * ActualDisplay, then subscribes MyUpdate and the enemy's dieEvent. ActualDisplay fills in text
 * and icons and picks either the tall boss box or the smaller box before fading in. Releasing a
 * single touch, or the enemy dying one second earlier, reaches UnDisplay, which fades out and
 * unsubscribes MyUpdate.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttributeDescription : MonoBehaviour
{
	private static Icon elementKIcon;
	private static Renderer elementIconR;
	
	private static TextMesh _monsterNameTKText;
	private static Renderer _monsterNameR;
	private static Transform monsterNameT;
	
	private static TextContent _descriptionTextContent;
	private static TextMesh _descriptionTKText;
	private static Transform descriptionTextT;
	
	private static DialogBoxItem dialogBoxItem;
	
	/// <summary>
	/// True only while the dialog is faded in, so UnDisplay calls DeActivate_Alpha only when
	/// something is shown.
	/// </summary>
	private static bool displayed;
	
	/// <summary>
	/// Set by Display and cleared by UnDisplay; ActualDisplay checks it again after its delay, so a
	/// touch released during the delay cancels the popup.
	/// </summary>
	private static bool canDisplay;
	
	private static EnemyInstance enemyInstance;
	
	private static Transform backgroundT;
	private static tk2dSlicedSprite backgroundTK;
	private static Transform smallerBackgroundT;
	
	/// <summary>
	/// World position of the tall background, taken in Start and restored on the boss path.
	/// </summary>
	private static Vector3 dialogPos_WithBoss;
	/// <summary>
	/// Position for the smaller box: its build position lowered by 1.3 units.
	/// </summary>
	private static Vector3 dialogPos_WithOutBoss;
	
	private static Transform contentParentT;
	private static Vector3 oriContentParentLocalPos;
	private static float contentParent_boxTop_yDisplacement; // box_Top_y - contentParent_Oriy
	
	private static TextMesh _defenceTextMesh;
	private static Transform _defenceTextT;
	private static Renderer _defenceTextR;
	private static Icon defenceKIcon;
	private static Transform defenceIconT;
	private static Renderer defenceIconR;
	
	private static string defenceText;
	
	private static Shader alphaShader;	
	
	#region elementIconT
	private static Transform elementIconT = null; 
	#endregion
	
	private int styleCounter;
	
	private static Texture iconAlphaTex;
	void Start ()
	{
		float tideFontSize = 0.04f;
		float descriptionFontSize = 0.045f;
		alphaShader = Shader.Find("ShaderDevB/alphaChannel");
		dialogBoxItem = new DialogBoxItem();

		GUILibObject.currentGUILayer = GUILayerEnum.BOSSDESCRIPTION;
		
		GUILib.beginGroup(0.1f, 0.55f, 0.8f, 0.35f);
		// dialog
		dialogBoxItem.myT [dialogBoxItem.myTCounter] = GUILib.addGO(0, -0.045f, 1f, 1f, GameObject.Instantiate (AssetBank.skillInfoBoxT) as Transform);
		backgroundT = dialogBoxItem.myT [dialogBoxItem.myTCounter];		
		backgroundTK = backgroundT.GetComponent<tk2dSlicedSprite>();
		
		dialogPos_WithBoss = backgroundT.position;
		
		backgroundT.renderer.material.shader = ShaderLib.normalShader;
		backgroundT.renderer.material.color = new Color(1f, 1f, 1f, 0.9019608f);

		smallerBackgroundT = GUILib.addGO(0, -0.0425f, 1f, 0.49226192f, GameObject.Instantiate (AssetBank.skillInfoBoxT2) as Transform);
		// The smaller box starts hidden and is only shown once ActualDisplay places it in slot 0.
		smallerBackgroundT.renderer.enabled = false;
		smallerBackgroundT.renderer.material.shader = ShaderLib.normalShader;
		dialogPos_WithOutBoss = smallerBackgroundT.position + new Vector3(0, -1.3f, 0);
		

		dialogBoxItem.myTCounter++;
		
		elementKIcon = Icon.Create(null, IconIndex.NONE, IconAnchor.MiddleCenter).SetPresetScale(IconPresetScaleType.GAMEPLAY_BOSSDESCRIPION);
		elementIconR = elementKIcon.iconRenderer;
		// The icon's own alpha texture is captured once and re-applied as _Alpha whenever
		// alphaShader is set on either icon.
		iconAlphaTex = elementIconR.sharedMaterial.GetTexture("_AlphaTex");
		elementIconR.material.shader = alphaShader;
		elementIconR.material.SetTexture("_Alpha", iconAlphaTex);
		
		dialogBoxItem.myT[dialogBoxItem.myTCounter] = elementKIcon.transform;
		elementIconT = dialogBoxItem.myT[dialogBoxItem.myTCounter++];
		// After the increment, myTCounter - 2 points back at the background, so the element icon
		// sits one unit in front of it in z.
		elementIconT.position = new Vector3(elementIconT.position.x, -3.605844f, dialogBoxItem.myT[dialogBoxItem.myTCounter - 2].position.z - 1f);
		
		monsterNameT = GUILib.addText(0.1f, 0.1f, 0.8f, 1f, "Monster Name", descriptionFontSize);
		dialogBoxItem.myT[dialogBoxItem.myTCounter++] = monsterNameT;
		GUILibObject.tmpT.position = new Vector3(GUILibObject.tmpT.position.x, GUILibObject.tmpT.position.y, GUILibObject.tmpT.position.z - 0.1f);
		
		_monsterNameTKText = GUILibObject.tmpTextMesh;
		_monsterNameR = GUILibObject.tmpR;
		
		
		//-----def float
		_defenceTextT = GUILib.addText(0.1f, 0.26f, 0.8f, 1f, "Monster Name", tideFontSize * 0.8f);
		dialogBoxItem.myT[dialogBoxItem.myTCounter++] = _defenceTextT;
		_defenceTextMesh = GUILibObject.tmpTextMesh;
		_defenceTextR = _defenceTextT.renderer;
		//-------end of def float

		//icon
		defenceKIcon = Icon.Create(null, IconIndex.NONE, IconAnchor.MiddleCenter).SetPresetScale(IconPresetScaleType.GAMEPLAY_SMALLERBOSSDESCRIPTION);
		defenceKIcon.SetIcon(IconIndex.ICON028);
		defenceIconR =  defenceKIcon.iconRenderer;
		defenceIconR.material.shader = alphaShader;
		defenceIconR.material.SetTexture("_Alpha", iconAlphaTex);
		
		dialogBoxItem.myT[dialogBoxItem.myTCounter] = defenceKIcon.transform;
		defenceIconT = dialogBoxItem.myT[dialogBoxItem.myTCounter++];
		// Here myTCounter - 2 is the defence text, so the defence icon sits one unit in front of
		// that text in z.
		defenceIconT.position = new Vector3(defenceIconT.position.x, -3.705844f, dialogBoxItem.myT[dialogBoxItem.myTCounter - 2].position.z - 1f);
		
		
		descriptionTextT = GUILib.addText(0.1f, 0.4f, 1f, 1f, "11111111", tideFontSize, TextAnchor.UpperLeft);
		dialogBoxItem.myT[dialogBoxItem.myTCounter++] = descriptionTextT;
		
		_descriptionTKText = GUILibObject.tmpTextMesh;
		_descriptionTextContent = (_descriptionTKText.gameObject.AddComponent("TextContent") as TextContent);
		// Wraps the description at 64 percent of the GUI width.
		_descriptionTextContent.lineLength = GUILibObject.width* 0.64f; // 0.64f is a magic number
		_descriptionTextContent.autoLineBreak = true;
		
		
		dialogBoxItem.finishCreation(false);
		
		//handel show up thing
		contentParentT = new GameObject().transform;
		elementIconT.parent = contentParentT;
		defenceIconT.parent = contentParentT;
		_defenceTextT.parent = contentParentT;
		monsterNameT.parent = contentParentT;
		descriptionTextT.parent = contentParentT;
		
		contentParentT.parent = dialogBoxItem.parentT;
		
		
			
		
		oriContentParentLocalPos = contentParentT.localPosition;
		// Distance from the content parent to the top edge of the background. For example, box y 0
		// with extent 1.5 and content y 1.0 gives 0.5; if the box later grows to extent 2.0, the
		// content moves to 1.5 and keeps the same gap.
		contentParent_boxTop_yDisplacement = backgroundT.localPosition.y + backgroundT.renderer.bounds.extents.y - oriContentParentLocalPos.y;

		
		smallerBackgroundT.parent = dialogBoxItem.parentT;
		
		GUILib.endGroup();
	}

	/// <summary>
	/// The first call waits 0.15 seconds before showing; a call made while already allowed shows at
	/// once. Each call subscribes MyUpdate and this enemy's dieEvent.
	/// </summary>
	public static void Display(EnemyInstance enemyInstance){
		EnemyAttributeDescription.enemyInstance = enemyInstance;
		if(canDisplay == false){
			canDisplay = true;
			CoroutineControl.instance.StartCoroutine(ActualDisplay(0.15f));
		}else{
			CoroutineControl.instance.StartCoroutine(ActualDisplay(0f));
		}
		

		UpdateControl.myEvent += MyUpdate;
		enemyInstance.dieEvent += UnDisplayWithWait;
	}

	public static IEnumerator ActualDisplay(float time){
		yield return new WaitForSeconds(time);
		
		// Shows only if the popup was not cancelled, a touch is still held and the enemy has data
		// with HP above zero.
		if (canDisplay == true&& Input.touchCount != 0 && enemyInstance.mData != null&& enemyInstance.mData.mCurrentHP > 0) {
			displayed = true;
			
			_monsterNameTKText.text = enemyInstance.mData.mData.name;
			
			// Puts the element icon just left of the centred name: width/2 - nameWidth/2 -
			// 0.046*width. For width 10 and name width 4 that is 5 - 2 - 0.46 = 2.54.
			elementIconT.position = new Vector3(GUILibObject.width/2f - _monsterNameR.bounds.size.x/2f - 0.046f* GUILibObject.width, elementIconT.position.y, elementIconT.position.z);
			
			// Any element not listed keeps whatever icon was set before.
			switch(enemyInstance.mData.mElement){
			case Element.ELEMENTS.LIGHT:
				elementKIcon.SetIcon(IconIndex.ICON034);
				break;
			case Element.ELEMENTS.DARK:
				elementKIcon.SetIcon(IconIndex.ICON033);
				break;
			case Element.ELEMENTS.FIRE:
				elementKIcon.SetIcon(IconIndex.ICON035);
				break;
			case Element.ELEMENTS.WATER:
				elementKIcon.SetIcon(IconIndex.ICON032);
				break;
			case Element.ELEMENTS.WIND:
				elementKIcon.SetIcon(IconIndex.ICON036);
				break;
			default:
				break;
			}
			elementIconR.material.shader = alphaShader;
			elementIconR.material.SetTexture("_Alpha", iconAlphaTex);
			
			// The format "#,#" groups thousands, so 12345 becomes "12,345". A defence of 0 gives
			// an empty string, which the next check turns into "0".
			string defenceString = enemyInstance.mData.mDefence.ToString("#,#", System.Globalization.CultureInfo.InvariantCulture);
			if(defenceString.Equals(string.Empty)){
				defenceString = "0";
			}
			_defenceTextMesh.text = Locale.t("LABEL_447")+ ": " + defenceString;
			Vector3 defenceTextSize = _defenceTextR.bounds.size;
			// The defence icon sits left of the centred defence text and 0.065 lower.
			defenceIconT.position = new Vector3(GUILibObject.width/2f - defenceTextSize.x/2f - 0.04f* GUILibObject.width, _defenceTextT.position.y - 0.065f, _defenceTextT.position.z);
			
			
			Color elementColor = Element.ELEMENTCOLOR[enemyInstance.mData.mElement];
			
			dialogBoxItem.myR[2].material.color = elementColor;
			
			//show dialog
			if(enemyInstance.mData.enemyAttribute != null){
				#region with boss
				
				dialogBoxItem.myT[0] = backgroundT;
				dialogBoxItem.myR[0] = backgroundT.renderer;
				dialogBoxItem.parentT.position = dialogPos_WithBoss;
				
				// The description key is built from the characteristic's integer value.
				_descriptionTextContent.Text = Locale.t("BOSS_DESC_" + (int)enemyInstance.mData.mData.characteristic);
				_descriptionTextContent.Commit();
				
				//==height calculate===
				
				// add extra text padding to avoid box shrink issue
				backgroundT.localScale = new Vector3(1.28f, 1f, 1f);
				float descTextHeight = _descriptionTextContent.renderer.bounds.size.y;
				// Box height grows with the wrapped text: 180 + textHeight*640/3 + 35. For a text
				// height of 0.3 that is 180 + 64 + 35 = 279.
				backgroundTK.dimensions = new Vector2(500f, 180 + descTextHeight * 640f/3f + 35f);
				
				// Moves the content so its gap below the new box top matches the gap measured in
				// Start.
				contentParentT.localPosition = new Vector3(contentParentT.localPosition.x
					, backgroundT.localPosition.y + backgroundT.renderer.bounds.extents.y - contentParent_boxTop_yDisplacement, contentParentT.localPosition.z);
				#endregion
			}else{
				#region without boss
				dialogBoxItem.myT[0] = smallerBackgroundT;
				dialogBoxItem.myR[0] = smallerBackgroundT.renderer;
				dialogBoxItem.parentT.position = dialogPos_WithOutBoss;
				
				contentParentT.localPosition = oriContentParentLocalPos;
				
				_descriptionTextContent.Text = string.Empty;
				_descriptionTextContent.Commit();
				#endregion
			}
			
			dialogBoxItem.Activate_Alpha();
		}
	}
	
	/// <summary>
	/// The argument is ignored; the hide happens one second later through UnDisplayWithWait2.
	/// </summary>
	public static void UnDisplayWithWait(EnemyInstance enemyInstance = null){
		CoroutineControl.instance.StartCoroutine(UnDisplayWithWait2());
	}
	
	public static IEnumerator UnDisplayWithWait2(){
		yield return new WaitForSeconds(1f);
		UnDisplay();
	}

	/// <summary>
	/// Clears canDisplay even when nothing is shown yet, so a pending ActualDisplay will not show
	/// the box.
	/// </summary>
	public static void UnDisplay(){
		if(displayed == true){
			dialogBoxItem.DeActivate_Alpha();
			displayed = false;
		}
		canDisplay = false;
		UpdateControl.myEvent -= MyUpdate;
	}

	/// <summary>
	/// Reacts only when exactly one touch is down; ending or cancelling that touch hides the popup.
	/// </summary>
	static void MyUpdate(){
		if(Input.touchCount == 1){
			if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled){
				UnDisplay();
			}
		}
	}
	
	/// <summary>
	/// Counts stars by powers of ten of the defence: 5 gives 1, 250 gives 3, and 100000 or more
	/// gives 6.
	/// </summary>
	private static int GetNumOfStar(float defence){
		if(defence < 10f){
			return 1;
		}else if(defence < 100f){
			return 2;
		}else if(defence < 1000f){
			return 3;
		}else if(defence < 10000f){
			return 4;
		}else if(defence < 100000f){
			return 5;
		}else{
			return 6;
		}
	}
}
