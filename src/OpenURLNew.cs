/*
 * Opens the URL field via Application.OpenURL when OpenURL is invoked.
 */
using UnityEngine;

public class OpenURLNew : MonoBehaviour
{
    public string URL;
    public string URLIOS;

    public void OpenURL()
	{
		Application.OpenURL(URL);
	}
}
