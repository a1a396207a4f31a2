/*
 * On each left click, casts a ray from the main camera through the cursor for up to 200 units,
 * hitting only the Friend layer, and logs the name and hit point of the object struck.
 */
using UnityEngine;

public class TestRaycast : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            print("按下鼠标");
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hitInfo, 200, LayerMask.GetMask("Friend"))) //200的长度以鼠标为起点
            {
                GameObject obj = hitInfo.collider.gameObject;
                Vector3 hitPos = hitInfo.point;
                Debug.Log("click object name is " + obj.name + " , hit point " + hitPos);
            }
        }
    }
}
