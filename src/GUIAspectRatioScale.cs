using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour 
{
	public Vector2 scaleOnRatio1=new Vector2(0.1f,0.1f);//here should be scale of object with aspect of 1
	private Transform myTrans;
	private float widthHeightRatio;
	
	void Start ()
	{
		myTrans=transform;
		SetScale();
	}
	
	private void SetScale()
	{
		this.widthHeightRatio=(float)Screen.width/(float)Screen.height;
		// Only the y scale follows the aspect ratio: at 16:9 (about 1.78), 0.1 becomes about
		// 0.178. It is computed once, at Start.
		myTrans.localScale=new Vector3(scaleOnRatio1.x,widthHeightRatio*scaleOnRatio1.y,1);
	}
}
