/*
 * Each frame, once the data path contains ".obb", loads the "Instructions" scene; obbisok keeps it
 * to a single load.
 */
using UnityEngine;

public class AndroidSplitLoadFirstScene : MonoBehaviour
{
	private bool obbisok = false;
	private string nextScene = "Instructions";

  private void Update()
  {
		if (Application.dataPath.Contains(".obb") && !obbisok)
    {
        obbisok = true;
        Application.LoadLevel(nextScene);
    }
  }
}
