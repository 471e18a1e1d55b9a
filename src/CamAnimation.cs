/*
 * Plays the pre-race countdown camera. When the race manager raises its countdown-started event,
 * the object moves to the player-tagged object's pose. The anim coroutine then activates points 0
 * to 3 in turn, waitToSwitch seconds apart, playing a countdown sound at each step. A mouse press
 * during the countdown, or the end of the sequence, calls SkipTime, which sets the race count to
 * 1, hides the last point and this object, and starts the gameplay music.
 */
using UnityEngine;
using System.Collections;

public class CamAnimation : MonoBehaviour {
    public bool camAnimation;
    public GameObject[] points;

    GameObject p;
    private RacingGameKit.Race_Manager raceManager;
    bool isCounting;
    public float waitToSwitch = 2f;

    // Use this for initialization
    void Start() {
        raceManager = FindObjectOfType<RacingGameKit.Race_Manager>();
        // The subscription happens in Start, so a Race_Manager must already exist in the scene.
        raceManager.OnCountDownStarted += OnRaceinit;
        isCounting = false;
    }

    // Update is called once per frame
    void Update() {
        // isCounting keeps presses from skipping anything before the countdown has begun.
        if (Input.GetMouseButton(0) && isCounting) {
            SkipTime();
        }
    }

    void SkipTime() {
        raceManager.CurrentCount = 1;
        camAnimation = true;
        points[3].SetActive(false);
        // Deactivating this object also stops the running anim coroutine, so a skipped sequence
        // does not call SkipTime a second time.
        this.gameObject.SetActive(false);
        SingeltonBase<RaceSoundsManager>.Instance.StartGameplayBGMusic();
    }

    void OnRaceinit() {
        isCounting = true;
        p = GameObject.FindGameObjectWithTag("Player");
        transform.position = p.transform.position;
        transform.rotation = p.transform.rotation;
        points[0].SetActive(true);
        SingeltonBase<RaceSoundsManager>.Instance.PlayThreeTwoOneSound(0);
        StartCoroutine("anim");
    }

    IEnumerator anim() {
        // The first point stays up 0.2 seconds longer than the others, which is 2.2 seconds with
        // the default waitToSwitch.
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(waitToSwitch);

        points[0].SetActive(false);
        points[1].SetActive(true);
        SingeltonBase<RaceSoundsManager>.Instance.PlayThreeTwoOneSound(0);
        yield return new WaitForSeconds(waitToSwitch);

        points[1].SetActive(false);
        points[2].SetActive(true);
        SingeltonBase<RaceSoundsManager>.Instance.PlayThreeTwoOneSound(0);
        yield return new WaitForSeconds(waitToSwitch);

        points[2].SetActive(false);
        points[3].SetActive(true);
        // The final step passes 1 where the earlier steps pass 0.
        SingeltonBase<RaceSoundsManager>.Instance.PlayThreeTwoOneSound(1);
        yield return new WaitForSeconds(waitToSwitch);

        SkipTime();
    }
}
