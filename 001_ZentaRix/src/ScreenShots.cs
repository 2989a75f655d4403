/*
 * Captures one image and then removes itself. When TakeHiResShot is called or K is pressed, it
 * renders the attached camera into a square render texture. It saves the result as a PNG in a
 * folder beside the project's data folder, then destroys its own GameObject. While it exists,
 * OnGUI draws the description and attention text.
 */
using UnityEngine;
using System;
 
public class ScreenShots : MonoBehaviour
{

	public int resWidth = 2048;
	public int resHeight = 2048;
	private bool takeHiResShot;
	private String path;
	public String floderName="Screenshots";
	public String fileName="screen";
	public String descriptionString;
	public String attentionString;
 
	public String ScreenShotName(int width,int height)
	{
		// With the defaults this gives <dataPath>/../Screenshots/screen_2048x2048_<timestamp>.png.
		// The result is also kept in the path field.
		path=string.Format("{0}/../{1}/{2}_{3}x{4}_{5}.png",Application.dataPath,
			floderName,fileName,width,height,DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
		return path;
	}
 
	public void TakeHiResShot()
	{
		takeHiResShot = true;
	}
 
	void LateUpdate()
	{
		takeHiResShot |= Input.GetKeyDown("k");
		if (takeHiResShot)
		{
			// custom resolution, but don't exceed some decent maximum depending on GPU memory!
			resWidth = 2048;
			resHeight = 2048;
 
			// The size fields were just reset to 2048, so inspector values never take effect. The
			// render texture gets a 24-bit depth buffer.
			RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
			camera.targetTexture = rt;
			Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
			camera.Render();
			// ReadPixels copies from the active render texture, so rt must be made active before
			// reading and released afterwards.
			RenderTexture.active = rt;
			screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
			camera.targetTexture = null;
			RenderTexture.active = null;
			Destroy(rt);
			// The pixels are encoded as PNG and written to the built name, which is then logged.
			byte[] bytes = screenShot.EncodeToPNG();
			string filename = ScreenShotName(resWidth, resHeight);
			// Creates the folder first because WriteAllBytes does not create missing directories.
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filename));
			System.IO.File.WriteAllBytes(filename, bytes);
 
			//在控制台打印截图存储的路径位置。
			Debug.Log(string.Format("Took screenshot to: {0}", filename));
 
			takeHiResShot = false;
			Destroy(this.gameObject);
		}
	}
    void OnGUI()
    {
        GUI.color = Color.yellow;
        // Relies on the GUI skin having at least one custom style. Its font size is set again on
        // every OnGUI call.
        GUI.skin.customStyles[0].fontSize = 50;
        GUI.Label(new Rect(10, 10, 100, 20),descriptionString, GUI.skin.customStyles[0]);
        GUI.Label(new Rect(10, 51, 100, 20), "Attention!!", GUI.skin.customStyles[0]);
        GUI.Label(new Rect(10, 91, 100, 20), attentionString, GUI.skin.customStyles[0]);
        
        

    }

}
