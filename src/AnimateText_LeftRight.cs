using UnityEngine;
using System.Collections;

public class AnimateText_LeftRight
{
	/// <summary>
	/// Every curve in Play2 shares these times in seconds: the text holds at centre from time2 to
	/// time3, so it stays still for 1.4 s before leaving.
	/// </summary>
	const float time1 = 0;		//開始
	const float time2 = 0.4f;	//移動おわり
	const float time3 = 1.8f;	//移動はじめ
	const float time4 = 2.2f;	//終了

	public Transform[]		textT;				//親テキストのtransform
	public Transform		textBackgroundT;	//透明な板のtransform
	public FlexibleBorder textBackgroundFB;
	TextMesh[]				textMesh;			//テキストのtextmesh
	Material				textBackgroundMat;

	float					rightXPos;			//右側座標
	float					leftXPos;			//左側座標
	float					centerXPos;			//中央座標


	public void Init(Transform[] textT,Transform textBackgroundT,float leftXPos,float rightXPos)
	{
		this.textT = textT;
		this.textBackgroundT = textBackgroundT;
		this.textBackgroundFB = textBackgroundT.GetComponent<FlexibleBorder>();
		this.leftXPos = leftXPos;
		this.rightXPos = rightXPos;
		// This is the midpoint where the text pauses; for example, left -4 and right 4 give 0.
		this.centerXPos = (leftXPos+rightXPos)/2;

		this.textMesh = new TextMesh[textT.Length];
		for(int i=0;i<textMesh.Length;i++){
			// Each text is parked at rightXPos, the x where its curve in Play2 starts.
			textT[i].position = new Vector3(rightXPos, textT[i].position.y, textT[i].position.z);
			textMesh[i] = textT[i].GetComponent<TextMesh>();
		}
		textBackgroundMat = textBackgroundT.renderer.material;
		textBackgroundT.position = new Vector3(rightXPos, textBackgroundT.position.y, textBackgroundT.position.z);
	}

	public void Play(string[] str)
	{
		// The background is scaled by the full number of strings, not by loopCount.
		this.textBackgroundFB.Scale(1,str.Length);

		float pos = 0;
		// Strings beyond the text count are ignored, and unused text objects keep their old text.
		int loopCount = Mathf.Min(str.Length,textT.Length);
		for(int i=0;i<loopCount;i++){
			this.textMesh[i].text = str[i];
			pos += this.textT[i].position.y;
		}
		// The background is centred vertically on the lines in use; for example, y values 1 and -1
		// give 0.
		pos/=loopCount;
		this.textBackgroundT.position = new Vector3(this.textBackgroundT.position.x, pos, this.textBackgroundT.position.z);
		// This class has no MonoBehaviour, so the coroutine runs on CoroutineControl.instance.
		CoroutineControl.instance.StartCoroutine(Play2(loopCount));
	}



	IEnumerator Play2(int num)
	{
		// The background enters from the left while the text enters from the right, and both turn
		// flat from 90 degrees.
		AniLib.PositionX_AniCurve(textBackgroundT,
		                          new Keyframe(time1, leftXPos),
		                          new Keyframe(time2, centerXPos),
		                          new Keyframe(time3, centerXPos),
		                          new Keyframe(time4, rightXPos));
		AniLib.RotateX_AniCurve(textBackgroundT,
		                        new Keyframe(time1, 90),
		                        new Keyframe(time2, 0),
		                        new Keyframe(time3, 0),
		                        new Keyframe(time4, 90));
		// Fade-in ends at 0.6 s, after the move stops at 0.4 s, and fade-out starts at 1.6 s.
		AniLib.Alpha_AniCurve(textBackgroundMat,
		                      new Keyframe(time1, 0),
		                      new Keyframe(0.6f, 1),
		                      new Keyframe(time3-0.2f, 1),
		                      new Keyframe(time4, 0));

		int count = 0;
		while(count < num){
			AniLib.PositionX_AniCurve(textT[count],
			                          new Keyframe(time1, rightXPos),
			                          new Keyframe(time2, centerXPos),
			                          new Keyframe(time3, centerXPos),
			                          new Keyframe(time4, leftXPos));
			AniLib.RotateX_AniCurve(textT[count],
			                        new Keyframe(time1, 90),
			                        new Keyframe(time2, 0),
			                        new Keyframe(time3, 0),
			                        new Keyframe(time4, 90));
			AniLib.Alpha_AniCurve(textMesh[count],
			                      new Keyframe(time1, 0),
			                      new Keyframe(0.6f, 1),
			                      new Keyframe(time3-0.2f, 1),
			                      new Keyframe(time4, 0));
			++count;
			// This staggers each line's curves 0.01 s after the line before.
			yield return new WaitForSeconds(0.01f);
		}
	}
}
