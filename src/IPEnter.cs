/*
 * Shows Panel while the pointer is over this object and hides it when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class IPEnter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject Panel; 
    public void OnPointerEnter(PointerEventData eventData)
    {
        Panel.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Panel.SetActive(false);
    }
}
