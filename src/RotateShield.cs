using UnityEngine;

public class RotateShield : MonoBehaviour
{
    public float speed;
    public Transform hero;

    // Update is called once per frame
    void Update()
    {
        transform.position = hero.position;
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
    }
}
