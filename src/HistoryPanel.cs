/*
 * Rebuilds the fight history list from the fight model's turn history each time loadHistory runs.
 * Old rows found by tag are destroyed first. Each turn then gets one row, from the shared row
 * prefab, describing the launch, followed by rows for its damage results. Every row is filled
 * through a HistoryRow method and attached to historyListContainer. close only deactivates the
 * panel, so the rows stay until the next load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class HistoryPanel : MonoBehaviour {

	public GameObject historyListContainer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void loadHistory()
	{
		// Only objects tagged historyRow are removed, so rows without that tag would survive and
		// pile up on every call.
		GameObject[] historyRows = GameObject.FindGameObjectsWithTag ("historyRow");
		
		foreach (GameObject historyRow in historyRows) {
			GameObject.Destroy (historyRow);		
		}
		
		List <FightHistoryTurn> editedHistoryList = FightModel.Instance.getClonedHistoryList();
		
		//need to reverse history row (more readable like this) if we use recent at first
		editedHistoryList.Reverse ();
		Debug.Log ("show number of turn history : " + editedHistoryList.Count);
		foreach (FightHistoryTurn fightHistoryTurn in editedHistoryList) {
			
			GameObject historyRow= (GameObject) Instantiate(Resources.Load("prefabs/fight/historyRowPrefab"));
			
			historyRow.GetComponent<HistoryRow> ().loadForSpellLaunch (fightHistoryTurn);
			// SetParent keeps the world transform by default, so the local scale and position are
			// reset right after to fit the row to the container.
			historyRow.transform.SetParent (this.historyListContainer.transform);
			historyRow.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
			historyRow.transform.localPosition = new Vector3 (0f, 0f, 0f);
			
			// index is 1-based so that it equals numberOfDamageResults on the last result; e.g.
			// with 3 results isLast is true only on the third, the row whose border closes the
			// turn.
			int index = 1;
			int numberOfDamageResults = fightHistoryTurn.historyDamageResultList.Count;

			foreach(HistoryDamageResult historyDamageResult in fightHistoryTurn.historyDamageResultList)
			{

				bool isLast = index == numberOfDamageResults;

				// One row is made per result up front; the checks below may fill it several times,
				// and a later load call overwrites the text set by an earlier one.
				GameObject historyDamageResultRow= (GameObject) Instantiate(Resources.Load("prefabs/fight/historyRowPrefab"));
				
				if(historyDamageResult.damage != 0)
				{
					// When an effect follows, the effect's own row draws the border instead.
					bool isLastWithDamage = isLast && historyDamageResult.effect == null;
					historyDamageResultRow.GetComponent<HistoryRow> ().loadForDamageResult (historyDamageResult,isLastWithDamage);
				}

				if(historyDamageResult.effect!=null)
				{
					// A row that shows damage keeps it: the effect goes on a row of its own below it.
					if(historyDamageResult.damage != 0)
					{
						historyDamageResultRow.transform.SetParent (this.historyListContainer.transform);
						historyDamageResultRow.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
						historyDamageResultRow.transform.localPosition = new Vector3 (0f, 0f, 0f);
						historyDamageResultRow= (GameObject) Instantiate(Resources.Load("prefabs/fight/historyRowPrefab"));
					}
					historyDamageResultRow.GetComponent<HistoryRow> ().loadAffectedByEffect (historyDamageResult,isLast);
					historyDamageResultRow.transform.SetParent (this.historyListContainer.transform);
					historyDamageResultRow.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
					historyDamageResultRow.transform.localPosition = new Vector3 (0f, 0f, 0f);
				}
				// Invocation and resurrection load into whatever row is current, which is the
				// separate effect row when an effect was present.
				if(historyDamageResult.invocationId!=0)
				{
					historyDamageResultRow.GetComponent<HistoryRow> ().loadForInvocation (historyDamageResult,isLast);
				}
				if(historyDamageResult.resurrectionId!=0)
				{
					historyDamageResultRow.GetComponent<HistoryRow> ().loadForResurrection (historyDamageResult,isLast);
				}

				// Attaches the current row even when no load call filled it; in the effect case it
				// was already attached and is reattached to the same parent.
				historyDamageResultRow.transform.SetParent (this.historyListContainer.transform);
				historyDamageResultRow.transform.localScale=new Vector3(1.0f, 1.0f, 1.0f);
				historyDamageResultRow.transform.localPosition = new Vector3 (0f, 0f, 0f);


				index++;
			}
		}
	}

	public void close()
	{
		this.gameObject.SetActive (false);
	}

}
