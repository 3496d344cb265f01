/*
 * Shows this hint panel when a SHOW_HINT_MESSAGE event arrives, hiding any open UIMessage first.
 */
using com.ootii.Messages;
using UnityEngine;

public class HintPanelComponent: MonoBehaviour
{
	private void Awake()
	{
		// Registering in Awake keeps the listener alive after Start hides the panel, until
		// OnDestroy removes it.
		MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnHintPanel);
	}

	private void OnDestroy()
	{
		MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnHintPanel);
	}

	void Start()
    {
		this.gameObject.SetActive(false);
	}

    void Update()
    {
    }

	private void OnHintPanel(IMessage message)
	{
		UIMessage.Hide();
		this.gameObject.SetActive(true);
	}

	public void ClickHide()
	{
		this.gameObject.SetActive(false);
	}
}
