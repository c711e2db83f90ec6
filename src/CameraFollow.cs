/*
 * Makes this object an overhead minimap view that follows the player's x and z at height 20,
 * looking straight down. Start finds the player, the minimap camera and the level controller by
 * tag. Each frame, the minimap camera is enabled only while CreatePlatforms.gameMode is 2.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    GameObject cameraTarget;
    Camera miniMapCamera;
    public GUIStyle miniMapBorder;
    GameObject levelMain;
    void OnGUI()
    {
        if(levelMain.transform.GetComponent<CreatePlatforms>().gameMode == 2)
        {
            GUI.Box(new Rect(Screen.width - 187, Screen.height - 187, 184, 184), "", miniMapBorder);
        }
    }
    void Start()
    {
        cameraTarget = GameObject.FindWithTag("Player");
        miniMapCamera = GameObject.FindWithTag("miniMapCamera").camera;
        levelMain = GameObject.FindWithTag("levelMain");
    }
    // Update is called once per frame
    void Update ()
    {
        // pixelRect counts y from the bottom, so this 150-pixel square sits bottom-right, inside
        // the 184-pixel border drawn in top-left GUI coordinates.
        miniMapCamera.pixelRect = new Rect(Screen.width - 170, 20, 150, 150);
        transform.position = new Vector3(cameraTarget.transform.position.x, 20, cameraTarget.transform.position.z);
        transform.rotation = Quaternion.Euler(90, cameraTarget.transform.eulerAngles.y, cameraTarget.transform.eulerAngles.z);
        if(levelMain.transform.GetComponent<CreatePlatforms>().gameMode == 2)
        {
            miniMapCamera.enabled = true;
        }
        else
        {
            miniMapCamera.enabled = false;
        }
    }
}
