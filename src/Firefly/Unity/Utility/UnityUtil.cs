using UnityEngine;
using UnityEngine.UI;

namespace Firefly.Unity.Utility
{
    public static class UnityUtil
    {
        /// <summary>
        /// Masks for the casts: terrain is layer 9, where PlanControl lays its tiles; scene objects
        /// are on the Default layer.
        /// </summary>
        public static int TerrainLayerMask = 1 << 9;
        public static int SceneObjectLayerMask = 1 << 0;

        public static void ObjectDestroy(Object obj, float delay)
        {
            Object.Destroy(obj, delay);
        }

        /// <summary>
        /// Whether current lies anywhere below parent.
        /// </summary>
        public static bool CheckIsChild(GameObject parent, GameObject current)
        {
            for (Transform t = current.transform.parent; t != null; t = t.parent)
            {
                if (t == parent.transform)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// point is the first hit, or zero when there is none.
        /// </summary>
        public static bool RayCastBySegment(Vector3 from, Vector3 to, out Vector3 point)
        {
            RaycastHit hit;
            bool ret = Physics.Linecast(from, to, out hit);
            point = hit.point;
            return ret;
        }

        /// <summary>
        /// Casts along the arc from `from` to `to` that rises high above the straight line at its
        /// middle, in ten segments.
        /// </summary>
        public static bool RayCastByParabola(Vector3 from, Vector3 to, float high, out Vector3 point)
        {
            Vector3 last = from;
            for (int i = 1; i <= 10; i++)
            {
                float t = i / 10f;
                Vector3 next = Vector3.Lerp(from, to, t) + Vector3.up * (4 * high * t * (1 - t));
                if (RayCastBySegment(last, next, out point))
                {
                    return true;
                }
                last = next;
            }
            point = Vector3.zero;
            return false;
        }

        /// <summary>
        /// Casts straight down from startPos.
        /// </summary>
        public static bool RayCastTerrain(Vector3 startPos, int layerMask, out Vector3 hitPoint)
        {
            return RayCastTerrain(new Ray(startPos, Vector3.down), layerMask, out hitPoint);
        }

        public static bool RayCastTerrain(Ray ray, int layerMask, out Vector3 hitPoint)
        {
            RaycastHit hit;
            bool ret = Physics.Raycast(ray, out hit, float.PositiveInfinity, layerMask);
            hitPoint = hit.point;
            return ret;
        }

        public static void QuitGame()
        {
            Application.Quit();
        }

        /// <summary>
        /// The first object of that name at any depth below obj.
        /// </summary>
        public static GameObject findChild(GameObject obj, string name)
        {
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                GameObject child = obj.transform.GetChild(i).gameObject;
                GameObject found = child.name == name ? child : findChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The component, by class name, of the child at goPath ("" for obj itself).
        /// </summary>
        public static Component GetComponent(GameObject obj, string goPath, string component)
        {
            Transform t = Child(obj, goPath);
            return t == null ? null : t.gameObject.GetComponent(component);
        }

        public static T GetComponent<T>(GameObject obj, string goPath) where T : Component
        {
            Transform t = Child(obj, goPath);
            return t == null ? null : t.GetComponent<T>();
        }

        private static Transform Child(GameObject obj, string goPath)
        {
            return string.IsNullOrEmpty(goPath) ? obj.transform : obj.transform.Find(goPath);
        }

        public static void SetImage(GameObject obj, string component, string path)
        {
            GetComponent<Image>(obj, component).sprite = GetSprite(path);
        }

        public static Color GetColor(int r, int g, int b)
        {
            return new Color(r / 255f, g / 255f, b / 255f);
        }

        public static Sprite GetSprite(string spriteName)
        {
            return Resources.Load<Sprite>(spriteName);
        }

        public static void ShowGameObject(this GameObject obj)
        {
            obj.SetActive(true);
        }

        /// <summary>
        /// Shows the object when show is true, hides it otherwise.
        /// </summary>
        public static void ShowGameObject(this GameObject obj, bool show)
        {
            obj.SetActive(show);
        }

        public static void HideGameObject(this GameObject obj)
        {
            obj.SetActive(false);
        }

        /// <summary>
        /// Shows or hides the object; with a layerName, it and its children also take that layer.
        /// </summary>
        public static void SetVisible(this GameObject obj, bool visible, string layerName)
        {
            obj.SetActive(visible);
            if (layerName != null)
            {
                Relayer(obj, null, LayerMask.NameToLayer(layerName));
            }
        }

        /// <summary>
        /// Both act on obj and all its children. The int form gives them layer, only to those now on
        /// layerName when it is not null; the name form moves those on oldLayerName to layerName
        /// (Default when null).
        /// </summary>
        public static void SetLayer(this GameObject obj, int layer, string layerName)
        {
            Relayer(obj, layerName == null ? (int?)null : LayerMask.NameToLayer(layerName), layer);
        }

        public static void SetLayer(this GameObject obj, string oldLayerName, string layerName)
        {
            Relayer(obj, oldLayerName == null ? (int?)null : LayerMask.NameToLayer(oldLayerName), layerName == null ? 0 : LayerMask.NameToLayer(layerName));
        }

        private static void Relayer(GameObject obj, int? from, int to)
        {
            if (from == null || obj.layer == from)
            {
                obj.layer = to;
            }
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                Relayer(obj.transform.GetChild(i).gameObject, from, to);
            }
        }

        public static void PlayAnimation(this GameObject obj)
        {
            obj.GetComponent<Animation>().Play();
        }

        public static void ResetAnimation(this GameObject obj)
        {
            obj.GetComponent<Animation>().Stop();
        }

        /// <summary>
        /// Puts obj under parent keeping its local position and scale, as UI parts are placed.
        /// </summary>
        public static void SetRectParent(this GameObject obj, GameObject parent)
        {
            obj.transform.SetParent(parent == null ? null : parent.transform, false);
        }
    }
}
