/*
 * A pointer press on this object moves from the "Front page" scene to "TEXT TUTORIAL" and from
 * there to "BattleGround"; presses in any other scene do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Menus : MonoBehaviour,IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if (SceneManager.GetActiveScene().name == "Front page")
        {
            SceneManager.LoadScene("TEXT TUTORIAL");
        }
        if (SceneManager.GetActiveScene().name == "TEXT TUTORIAL")
        {
            SceneManager.LoadScene("BattleGround");
        }
        
        
    }

}
