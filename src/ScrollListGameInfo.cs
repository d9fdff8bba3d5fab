/*
 * Builds an about and credits screen in a scroll list at startup. It adds four blank spacer rows,
 * a logo, four text rows and a second logo. Each CreateItem call appends, so the call order is the
 * display order.
 */
using UnityEngine;

public class ScrollListGameInfo : MonoBehaviour 
{
	// Magic Numbers
	// color tag
	static string m_GlumTomGreen = "[#8DC63F]";
	/// <summary>
	/// The color tags are static because the instance string fields below use them in their
	/// initializers, and C# lets initializers read static fields but not other instance fields.
	/// </summary>
	static string m_GlumTomWhite = "[#FFFFFF]";

	//Public Members
	public GameObject ScrollListItemPrefab;
	public GameObject GlumTomLogoPrefab;
	public GameObject NortaNiaLogoPrefab;

	//private members
	private GameObject m_ScrollListItemHPl;

	//Private Refernces
	private UIScrollList m_ScrollList;

	//Private Members
	private string m_Text0 = "Glum Tom V: 1.0 Build 5151934 \n" +" copyright 2013 by NortaNia Games \n\n\n" +
							m_GlumTomGreen + " Developed and Published By: \n " + 
							m_GlumTomWhite + "NortaNia Games" ;

	private string m_Text1 = m_GlumTomGreen + "CREDITS:" + m_GlumTomWhite + "\nAlex Morgan\n" +
							"Sam Taylor\nChris Lane\nJordan Blake\nRiley Quinn\n" +
							"http://www.purple-planet.com/"; //Credits

	private string m_Text2 = m_GlumTomGreen + "SPECIAL THANKS:" + m_GlumTomWhite + "\n" + "Casey Hart\n"+
						    "Dana Lane\nMorgan Reed\nAvery Stone\nParker Wells\n"+
							"www.dafont.com" + m_GlumTomGreen +"\n\n1000 hugs to Unity3d";

	private string m_Text3 = "NortaNia, Glum Tom are\n" + "the trademarks or\nregistered trademarks of\n" +
							"Nortania Games" + m_GlumTomGreen + "\n\n©2013 All Rights Reserverd\ngames-studio.example";

	/// <summary>
	/// A single space serves as the text of the blank spacer rows at the top.
	/// </summary>
	private string m_Text4 = " ";

	private void Start() 
	{
		m_ScrollList = GetComponent<UIScrollList>();
      	m_ScrollList.renderCamera = GameController.GetInstance.CameraComponent;

      	// Rows with text
		UIListItem current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text4);
		// Each text row is created from the shared row prefab and then shrunk to character size
		// 0.5.
		current.spriteText.SetCharacterSize(0.5f);

        current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text4);
		current.spriteText.SetCharacterSize(0.5f);

		current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text4);
		current.spriteText.SetCharacterSize(0.5f);

		current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text4);
		current.spriteText.SetCharacterSize(0.5f);

		// Logo rows come from their own prefabs and take no text.
		m_ScrollList.CreateItem(GlumTomLogoPrefab);

		current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text0);
    	current.spriteText.SetCharacterSize(0.5f);

    	// Rows with text
		current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text1);
		current.spriteText.SetCharacterSize(0.5f);

		current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text2);
		current.spriteText.SetCharacterSize(0.5f);

		current = (UIListItem)m_ScrollList.CreateItem(ScrollListItemPrefab, m_Text3);
		current.spriteText.SetCharacterSize(0.5f);
	
		// NortaNia Logo
		m_ScrollList.CreateItem(NortaNiaLogoPrefab);
	}

}//CLASS
