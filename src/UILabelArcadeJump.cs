/*
 * Shows one arcade jump as text such as "2 Back flips". An index of 0 or more picks that entry of
 * Player.ArcadeJumps, and a negative index shows PreviousArcadeJump. The label refreshes on enable
 * and on each onUpdateArcadeJumps event.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILabelArcadeJump : MonoBehaviour
{
	public int index;
	
	// Refrences
	public UILabel label;

	void OnEnable()
	{
		Player.onUpdateArcadeJumps += OnUpdateArcadeJumps;
		OnUpdateArcadeJumps();
	}

	void OnDisable()
	{
		Player.onUpdateArcadeJumps -= OnUpdateArcadeJumps;
	}

	void OnUpdateArcadeJumps()
	{
		JumpInfo _jump;
		if (index >= 0) //The jumps
		{
			List<JumpInfo> _jumps = Player.instance.ArcadeJumps();

			// An index past the end of the list leaves the label unchanged rather than clearing
			// it.
			if (index <= _jumps.Count -1)
			{
				_jump = _jumps[index];
				SetLabel(_jump);
			}
		}else if (index < 0) // The Total
		{
			_jump =  Player.instance.PreviousArcadeJump();
			if (_jump != null)
			{
				SetLabel(_jump);
			}
		}
	}

	void SetLabel (JumpInfo jumpInfo)
	{
		if (label == null)
		{
			label = GetComponent<UILabel>();
		}

		string _label = jumpInfo.flips.ToString();
		
		if (jumpInfo.isBackFlip)
		{
			_label += " Back flip";
		}else
		{
			_label += " Front flip";
		}
		
		// Only counts above one add the plural, so 1 gives "1 Front flip".
		if (jumpInfo.flips > 1)
		{
			_label += "s";
		}

		label.text = _label;

	}
}
