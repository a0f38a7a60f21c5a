/*
 * Runs one boat that carries up to five fishing stations. Awake puts the serialized stations into
 * a fixed-order array and starts the idle animation after a random delay. SetId must run before
 * the other calls, because it picks the sorting layer and the entry in the offset table that Intro
 * and Retire read. AddFisherman seats fishermen into the slots in order. Intro slides the boat in
 * from a side offset and then activates its stations, and Retire slides it back out and runs the
 * caller's callback.
 */
using Core.Localisation;
using System.Collections;
using UI;
using UnityEngine;

public class Boat : MonoBehaviour
{
    [SerializeField]
    private FishingStation m_spot0 = null;
    [SerializeField]
    private FishingStation m_spot1 = null;
    [SerializeField]
    private FishingStation m_crane = null;
    [SerializeField]
    private FishingStation m_net = null;
    [SerializeField]
    private FishingStation m_plunge = null;

    private FishingStation[] m_spots = null;

    private int m_boatId = 0;
    private int m_occupiedSpots = 0;
    private string m_sortingLayer;

    private UIAnimator m_animator;

    /// <summary>
    /// Indexed by boat id, so only ids 0 to 4 are valid. The sign sets which side the boat enters
    /// from, and the size sets both the distance and the travel time.
    /// </summary>
    static float[] s_incomingOffsets = new float[] { -4.0f,4.0f,-4.0f,4.0f,5.0f };

    const string ANIM_BOATIDLE = "BoatIdle";
    const float NAVIGATION_TIME = 0.3f;
    const float RANDOM_DELAY = 1.0f;

    void Awake()
    {
        m_animator = GetComponentInChildren<UIAnimator>();
        m_animator.PlayAnimation(ANIM_BOATIDLE, null, UnityEngine.Random.Range(0.0f, RANDOM_DELAY), false);

        GetSpots();
    }

    void GetSpots()
    {
        m_spots = new FishingStation[] { m_spot0, m_spot1, m_crane, m_net, m_plunge };
    }    

    void ChangeSortingLayer(GameObject target)
    {
        SpriteRenderer[] spriteRenderers = target.GetComponentsInChildren<SpriteRenderer>();

        foreach(SpriteRenderer renderer in spriteRenderers)
        {
            renderer.sortingLayerName = m_sortingLayer;
        }
    }

    const string BOAT_LAYER_PREFIX = "BoatLine";

    public void SetId(int id)
    {
        m_boatId = id;
        // Two boats share each line: ids 0 and 1 give BoatLine2, ids 2 and 3 give BoatLine3, and
        // id 4 gives BoatLine4.
        int baseOrder = (m_boatId / 2) + 2;
        m_sortingLayer = BOAT_LAYER_PREFIX + baseOrder;

        ChangeSortingLayer(gameObject);
    }

    public void AddFisherman(Fisherman fisherman)
    {
        // The counter is the next free slot in the order spot0, spot1, crane, net, plunge. A sixth
        // call runs past the array, and a null slot leaves the counter where it was.
        FishingStation station = m_spots[m_occupiedSpots];
        
        
        if (station != null)
        {
            station.SetSortingLayer(m_sortingLayer);
            station.SetFisherman(fisherman);
            m_occupiedSpots++;

            ChangeSortingLayer(fisherman.gameObject);
        }
        else
        {

        }
    }

    public void Intro()
    {
        //This is the sliding into position we send the boat to the place it needs to be and once it is there it sends a message to other parts of our game to continue as required.
        //pass in the playing boat coordinates
        Vector3 boatTo = transform.parent.position;
        Vector3 boatFrom = transform.parent.position + (new Vector3(s_incomingOffsets[m_boatId], 0.0f, 0.0f));
        // Travel time grows with distance: an offset of 4 takes 0.3 × 4 = 1.2 seconds, and the
        // last boat's offset of 5 takes 1.5 seconds.
        float time = NAVIGATION_TIME * Mathf.Abs(s_incomingOffsets[m_boatId]);
        float randomDelay = UnityEngine.Random.Range(0.0f, RANDOM_DELAY);
        StartCoroutine(Move(boatFrom, boatTo, time, FinishedIntro, randomDelay));
    }

    void FinishedIntro()
    {
        // Null stations are skipped; each other station is switched on and given the boat's
        // arrival position for its feedback.
        foreach (FishingStation station in m_spots)
        {
            if (station != null)
            {
                station.Activate(true);
                station.SetFeedBackPosition(transform.position);
            }
        }
    }

    private IEnumerator Move(Vector3 from,Vector3 to,float time, System.Action callback = null, float delay = 0.0f)
    {
        // Snapping to the start before the delay keeps the boat off its spot while it waits.
        transform.position = from;
        yield return new WaitForSeconds(delay);
        var timer = 0.0f;

        while(timer <time)
        {
            timer += Time.deltaTime;

            // On the last frame timer/time can pass 1; Lerp clamps it, and the snap below lands
            // exactly on the target.
            transform.position = Vector3.Lerp(from, to, timer / time);

            yield return null;
        }

        transform.position = to;    

        if(callback != null)
        {
            callback();
        }
    }

    public void Retire(System.Action callback)
    {
        Vector3 boatFrom = transform.parent.position;
        // The reverse of Intro: it moves from the parent's position out to the same offset, with
        // no random delay.
        Vector3 boatTo = transform.parent.position + (new Vector3(s_incomingOffsets[m_boatId], 0.0f, 0.0f));
        float time = NAVIGATION_TIME * Mathf.Abs(s_incomingOffsets[m_boatId]);
        StartCoroutine(Move(boatFrom, boatTo, time, callback, 0.0f));
    }
}
