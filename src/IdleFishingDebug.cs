/*
 * Debug menu for the game: on top of the base menu, it instantiates one page from m_debugPage
 * under m_pageHolder, titles it Idle Fishing and adds it to m_pages.
 */
using Core.Analytics;
using Core.Audio;
using UnityEngine;

public class IdleFishingDebug : EllavioDebugMenu
{
    protected override void Start()
    {
        base.Start();
    }

	protected override void AddProjectPages()
	{
        GameObject pageGO = Instantiate(m_debugPage, m_pageHolder.transform);
        IdleFishingDebugPage page = pageGO.AddComponent<IdleFishingDebugPage>();
        page.Config("Idle Fishing");
        m_pages.Add(page);
    }
}
