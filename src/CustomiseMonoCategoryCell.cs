using Core.XP;
using Evrario;
using EvrarioObjects;
using Tacticsoft;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// CustomiseMonoCategoryCell
/// This class is a thin subclass of the Tacticsoft Tableview cell that allows use of the scroll view for our purposes.
/// </summary>
public class CustomiseMonoCategoryCell : TableViewCell
{
   

    [SerializeField] private InventoryItemCellBase m_cellModel;
    [SerializeField] private Transform m_container;
    
    
    private InventoryItemCellBase[] m_levelCells;

    private GameObject[] m_dummy;


    [SerializeField] private Color m_dummyColor;

    /// <summary>
    /// PUBLIC MEMBER FUNCTIONS
    /// </summary>
   public void Init(int firstIndex, int nCells, System.Collections.Generic.List<InventoryItem> inventoryItems)
    {
        // Cells and grey placeholders are created once on first use. Later calls reuse them, so
        // nCells must not grow after the first call.
        if (m_levelCells == null)
        {
            m_levelCells = new InventoryItemCellBase[nCells];
            m_dummy = new GameObject[nCells];
            for (int i = 0; i < nCells; i++)
            {
                m_levelCells[i] = Instantiate<InventoryItemCellBase>(m_cellModel, m_container);
                m_dummy[i] = new GameObject();
                
                m_dummy[i].AddComponent<Image>().color = m_dummyColor;
                
                  m_dummy[i].name = "DummyObject";
                  // The placeholder keeps its local transform, so the container's position and
                  // canvas scale don't move or resize it.
                  m_dummy[i].transform.SetParent(m_container, false);
                
            }
        }

        GameSettings settings = GameSettingsManager.Instance.GetGameSettings();
        GameSettings.XPSystemSettings xpData = settings.xpSystemSettings;

        var watchVideoToEquip = xpData.watchVideoToEquip;
        
        // Assign the items to each instantiated cell.

        for (int i = 0; i < nCells; i++)
        {
             // The row shows items firstIndex to firstIndex + nCells - 1, e.g. a first index of 8
             // with 4 cells covers items 8 to 11.
             var index = firstIndex + i;
            
            
            if (index < inventoryItems.Count)
            {
                
               
                m_levelCells[i].gameObject.SetActive(true);
                m_dummy[i].SetActive(false);
                m_levelCells[i].Config(inventoryItems[index],watchVideoToEquip);
             
            }
            else
            {
                
                // we are out of cells so lets show grey boxes
                m_levelCells[i].gameObject.SetActive(false);
                // Slots past the end of the list show a grey placeholder instead so the row keeps
                // its layout.
                m_dummy[i].SetActive(true);
            }
        }
    }
   
   
}
