/*
 * Reports unexpected trigger contacts. Any collider entering logs an error and writes the same
 * message into the Text on the InfoText-tagged object. Ball-tagged colliders get a fixed message,
 * and others get one with their name.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeleteThisScript : MonoBehaviour
{
    public DeleteThisScript()
    {

    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Ball"))
        { 
                GameObject.FindWithTag("InfoText").GetComponent<Text>().text = "Ball Collided where it should not";
                Debug.LogError("Ball Collided where it should not");
            
        }
        else
        {
            Debug.LogError(coll.name + " collided with the ;atest collider");
            GameObject.FindWithTag("InfoText").GetComponent<Text>().text = coll.name + " collided with the ;atest collider";
        }
    }
}
