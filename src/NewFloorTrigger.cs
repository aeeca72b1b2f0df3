/*
 * When the player first enters this trigger, it increments the stored floor counter, raises the
 * recorded maximum if needed, and spawns the next floor prefab under the object tagged
 * RoditelFloor. The new floor sits 958 local units above Floor, and the trigger then destroys
 * itself.
 */
using UnityEngine;

public class NewFloorTrigger : MonoBehaviour
{
    public Transform Floor;
    Transform Roditel;
    bool x;
    GameObject[] Floorss;
    GameObject Player;
    float Raznica;

    private void Awake()
    {
        Roditel = GameObject.FindGameObjectWithTag("RoditelFloor").GetComponent<Transform>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player"&&!x)
        {
            // x blocks a second overlap in the same frame, since Destroy only takes effect at the
            // end of the frame.
            x = true;
            PlayerPrefs.SetInt("NumberEtazha", PlayerPrefs.GetInt("NumberEtazha") + 1);
            if (PlayerPrefs.GetInt("NumberEtazha") > PlayerPrefs.GetInt("MaxEtazh"))
            {
                PlayerPrefs.SetInt("MaxEtazh", PlayerPrefs.GetInt("NumberEtazha"));
            }
            GameObject go = Instantiate(Resources.Load("MyPrefabFloor/Floor", typeof(GameObject))) as GameObject;
            go.transform.SetParent(Roditel);
            // Reparenting keeps the world scale by changing the local scale, so the local scale is
            // reset to one here.
            go.GetComponent<RectTransform> ().localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector2(0, Floor.transform.localPosition.y + 958);
            Destroy(gameObject);
        }
       
    }
}
