// Stand-in for Racing Game Kit's Race_Camera: the race camera with its views and fade; nothing is
// rendered, the chosen view is kept.
using System;
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Camera : MonoBehaviour
	{
		[Serializable]
		public class FadeSettingsData
		{
			public bool EnableFadeOnStart;
		}

		const int ViewCount = 3;

		public FadeSettingsData FadeSettings = new FadeSettingsData();
		public int CurrentView;

		/// <summary>
		/// True in the frames ShowBackView is called.
		/// </summary>
		[HideInInspector]
		public bool IsBackView;
		bool backViewAsked;

		void Update()
		{
			if (!backViewAsked)
			{
				IsBackView = false;
			}
			backViewAsked = false;
		}

		/// <summary>
		/// Moves to the next view, after the last back to the first.
		/// </summary>
		public void ChangeCamera()
		{
			CurrentView = (CurrentView + 1) % ViewCount;
		}

		public void ShowBackView()
		{
			IsBackView = true;
			backViewAsked = true;
		}
	}
}
