using UnityEngine;
using UnityEngine.Android;

/// <summary>
/// Requests external storage read access at start. While access is missing, OnGUI adds the
/// rationale dialog; once access is granted, the dialog object is destroyed.
/// </summary>
public class StoragePermission : MonoBehaviour
{
	// UI dialog displaying explanation of why this
	// app needs to read external storage
	private GameObject dialog = null;
	// Use this for initialization
    void Start()
    {
		// Check if the user has already granted
		// access to the storage
        if (!Permission.HasUserAuthorizedPermission(Permission.ExternalStorageRead))
        {
            Permission.RequestUserPermission(Permission.ExternalStorageRead);
            // The dialog holder exists only when access was missing at start.
            dialog = new GameObject();
		}
	}

	void OnGUI()
	{
		// The user denied permission to read the storage.
		// Display a message explaining why the permission
        // is needed.
		// If the user has not already granted access..
        if (!Permission.HasUserAuthorizedPermission(Permission.ExternalStorageRead))
        {
            // One dialog is enough, though OnGUI runs every frame.
            if (dialog.GetComponent<PermissionsRationaleDialog>() == null)
                dialog.AddComponent<PermissionsRationaleDialog>();
            return;
        }
        else
        {
			//Destroy the dialog box if access has been granted
			if(dialog != null)
				Destroy(dialog);
		}
	}
}
