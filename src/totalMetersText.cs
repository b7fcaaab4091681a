using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

/// <summary>
/// The end screen's metrics: the run's distance, the lifetime total before and after it, and the
/// best mark when the run set a new record.
/// </summary>
public class totalMetersText : MonoBehaviour
{
	public void showMetricsEndGame()
	{
		string metrics = globales.meterScore + "\n" + globales.lastTotalLifeMeters + " + " + globales.meterScore + " = " + globales.totalLifeMeters;
		if (globales.showNewRecord)
		{
			metrics = LanguageManager.Instance.GetTextValue("best") + "! " + metrics;
		}
		GetComponent<Text>().text = metrics;
	}
}
