/*
 * Switches between a normal arch object and a stretched one. Before play, the stretched one shows.
 * Each CurveArchLineEffect call shows the normal one and waits three end-of-frames. It then
 * switches back to the stretched one only if the left dot stack holds more than one entry.
 */
using UnityEngine;
using System.Collections;

public class CurveArch : MonoBehaviour
{
    public static CurveArch Instance;
    public GameObject gameObjectInNormalCondition;
    public GameObject gameObjectInStrachedCondition;

    void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {
        EventManager.EventBeforePlay += Initialization;
    }
    void OnDisable()
    {
        EventManager.EventBeforePlay -= Initialization;
    }
    public void CurveArchLineEffect()
    {
        // Cancels any running effect so that two calls never interleave their toggles.
        StopAllCoroutines();
        StartCoroutine(EffectCurveArchLine());
    }

    IEnumerator EffectCurveArchLine()
    {
        gameObjectInNormalCondition.SetActive(true);
        gameObjectInStrachedCondition.SetActive(false);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        if (DotStackLeft.Instance.listDotStack.Count > 1)
        {
            gameObjectInNormalCondition.SetActive(false);
            gameObjectInStrachedCondition.SetActive(true);
        }
        yield return null;
    }

    void Initialization()
    {
        gameObjectInNormalCondition.SetActive(false);
        gameObjectInStrachedCondition.SetActive(true);
    }
}
