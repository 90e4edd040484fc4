// Stand-in for Unity's Camera: not the engine; lets the game's scripts run. See README.
// There is no renderer: world units are screen pixels and the world origin is the screen centre.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 540f;

        /// <summary>The enabled camera on an active object tagged MainCamera; when there is none, a
        /// placeholder "Main Camera" (tagged, with a Camera) stands for the scene's camera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in StandIn.objects)
                    if (!g.destroyed && g.CompareTag("MainCamera") && g.activeInHierarchy)
                        foreach (Component c in g.components)
                            if (c is Camera cam && cam.enabled) return cam;
                GameObject go = GameObject.Find("Main Camera");
                go.tag = "MainCamera";
                Camera found = go.GetComponent<Camera>() ?? go.AddComponent<Camera>();
                found.enabled = true;
                return found;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
        public Vector3 WorldToViewportPoint(Vector3 p) =>
            new Vector3((p.x + Screen.width / 2f) / Screen.width, (p.y + Screen.height / 2f) / Screen.height, p.z);
    }
}
