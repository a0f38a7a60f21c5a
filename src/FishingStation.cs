using UnityEngine;

/// <summary>
/// One place on a boat where a fisherman works. Once active it keeps its fisherman casting and
/// pulling in turn, each for the length of its clip, and pays the fisherman's earnings per second
/// into the Kitty.
/// </summary>
public class FishingStation : MonoBehaviour
{
    private Fisherman m_fisherman;
    private bool m_active;
    private bool m_casting;
    private float m_animationTimeLeft;
    private float m_unpaidTime;
    private Vector3 m_feedbackPosition;

    public Fisherman Fisherman { get { return m_fisherman; } }
    public bool IsActive { get { return m_active; } }
    public Vector3 FeedbackPosition { get { return m_feedbackPosition; } }

    public void SetSortingLayer(string layer)
    {
        foreach (SpriteRenderer spriteRenderer in GetComponentsInChildren<SpriteRenderer>())
        {
            spriteRenderer.sortingLayerName = layer;
        }
    }

    /// <summary>
    /// The fisherman stands on the station and moves with it.
    /// </summary>
    public void SetFisherman(Fisherman fisherman)
    {
        m_fisherman = fisherman;
        fisherman.transform.parent = transform;
        fisherman.transform.localPosition = Vector3.zero;
    }

    public void Activate(bool active)
    {
        m_active = active;
        m_animationTimeLeft = 0f;
        if (!active && m_fisherman != null)
        {
            m_fisherman.PlayIdleAnimation();
        }
    }

    /// <summary>
    /// Where the earnings of this station show.
    /// </summary>
    public void SetFeedBackPosition(Vector3 position)
    {
        m_feedbackPosition = position;
    }

    void Update()
    {
        if (!m_active || m_fisherman == null)
        {
            return;
        }

        m_animationTimeLeft -= Time.deltaTime;
        if (m_animationTimeLeft <= 0f)
        {
            m_casting = !m_casting;
            if (m_casting)
            {
                m_fisherman.PlayCastAnimation();
            }
            else
            {
                m_fisherman.PlayPullAnimation();
            }
            m_animationTimeLeft = m_fisherman.GetCurrentAnimationLenght();
        }

        // Earnings are paid for each whole second of work.
        m_unpaidTime += Time.deltaTime;
        while (m_unpaidTime >= 1f)
        {
            m_unpaidTime -= 1f;
            Core.Utils.MonoSingleton<Kitty>.Instance.AddToCash(m_fisherman.Profile.earningsPerSecond, 0f);
        }
    }
}
