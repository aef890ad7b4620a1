using UnityEngine;
using UnityEngine.Android;

/// <summary>
/// Added by StoragePermission while storage access is refused. Explains why the game reads
/// storage and offers to ask for the permission again.
/// </summary>
public class PermissionsRationaleDialog : MonoBehaviour
{
    const int kDialogWidth = 400;
    const int kDialogHeight = 140;

    void OnGUI()
    {
        float x = (Screen.width - kDialogWidth) / 2;
        float y = (Screen.height - kDialogHeight) / 2;
        GUI.Label(new Rect(x + 10, y + 10, kDialogWidth - 20, kDialogHeight - 50), "The game reads your storage to load and keep its saved progress, settings and purchases.");

        // Asks again; the dialog object is destroyed by StoragePermission once access is granted.
        if (GUI.Button(new Rect(x + kDialogWidth - 110, y + kDialogHeight - 30, 100, 20), "Allow"))
        {
            Permission.RequestUserPermission(Permission.ExternalStorageRead);
        }
    }
}
