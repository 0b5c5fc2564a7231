/*
 * Ends the round when a Ball-tagged collider enters this object's trigger. It stops the four
 * dot-stack coroutines and turns off its own colliders and the ball's box collider so the hit
 * fires once. One frame later it sets the game state to None and, unless the game-complete path
 * already ran, plays the game-over rotator effect, hides its two children and spawns the break
 * effect at its position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class ArrowPrefeb : MonoBehaviour
{
    public BoxCollider2D boxCollider2D;
    public CircleCollider2D circleCollider2D;
    public Transform childTransform;

    public GameObject BallBreak;
    void OnEnable()
    {
        // Turns back on the colliders that OnTriggerEnter2D disables, so a reactivated instance
        // can detect the ball again.
        boxCollider2D.enabled = true;
        circleCollider2D.enabled = true;
    }
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ball"))
        {
            // The sound plays only while still in GamePlay, because GameOverEffect sets the state
            // to None a frame later.
            if (GameManager.Instance.currentState == GameManager.GameState.GamePlay)
            {
                SoundManager.Instance.PlayAudioSourceWithName("Arrow_Push");
            }
            Debug.Log("Touched & GameOver..............");
            DotStackLeft.Instance.StopAllCoroutines();
            DotStackRight.Instance.StopAllCoroutines();
            DotStackUp.Instance.StopAllCoroutines();
            DotStackBottom.Instance.StopAllCoroutines();
            other.transform.GetChild(1).gameObject.SetActive(true);
            circleCollider2D.enabled = false;
            boxCollider2D.enabled = false;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(GameOverEffect(other.transform));

        }
    }

    IEnumerator GameOverEffect(Transform otherTransform)
    {
        // Waiting one frame moves the state change and the effect out of the physics callback and
        // into the next frame.
        yield return null;
        GameManager.Instance.currentState = GameManager.GameState.None;

        if (!RotatorEffect.Instance.GameCompleteCalled)
        {
            RotatorEffect.Instance.effect = RotatorEffect.Effect.GameOver;
            RotatorEffect.Instance.ApplyEffect(this.gameObject);
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            GameObject brokenBall = Instantiate(BallBreak, transform.position, Quaternion.identity) as GameObject;
            brokenBall.SetActive(true);
            yield return new WaitForSeconds(1.2f);
            yield return new WaitForSeconds(0.5f);
            
        }
    }

}
