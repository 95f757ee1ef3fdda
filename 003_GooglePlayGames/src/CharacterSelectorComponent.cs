/*
 * Shows one character at a time from the server's character list and lets the player cycle, pick
 * or create one. UpdateCharacters stores the list, resets the selection to the first entry and
 * redraws. The arrow buttons move a wrapping index and redraw, and the login button raises
 * OnCharacterSelected with the shown entry's UserId. The index starts at -1, which keeps the
 * arrows inert until a list has arrived.
 */
using System;
using System.Collections.Generic;

using Transport.Messages.Responses.Authentication;

using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectorComponent : MonoBehaviour
	{
		private List<AvailableCharactersResponseMessageItem> _items;
		private SingleImageLoader _singleImageLoader;

		[SerializeField]
		protected Button LeftSelectorArrow;

		[SerializeField]
		protected Button LoginButton;

		[SerializeField]
		protected Button RightSelectorArrow;

		[SerializeField]
		protected Text LoginText;

		[SerializeField]
		protected Image ClassImage;

		[SerializeField]
		protected Image AvatarImage;

		[SerializeField]
		protected Text ClassAndLevelText;

		[SerializeField]
		protected Button NewCharacterButton;

        [SerializeField]
        protected Transform NewCharacterButtonHolder;

        [SerializeField]
        protected Text LastLoggedTimeDescriptionText;

		public event Action<int> OnCharacterSelected;
		public event Action OnNewCharacterCreate;

		protected void Awake()
			{
				// The loader is bound to AvatarImage here and disposed in OnDestroy; the login
				// handler re-checks the index so a click before any list arrives raises nothing.
				_singleImageLoader = new SingleImageLoader(this.AvatarImage);
				this.LoginButton.onClick.AddListener(() =>
				{
					if (_items != null && _selectedIndex >= 0 && _selectedIndex < _items.Count)
						FireCharacterSelected(_items[_selectedIndex].UserId);
				});
				LeftSelectorArrow.onClick.AddListener(() => ChangeSelectedCharacter(-1));
				RightSelectorArrow.onClick.AddListener(() => ChangeSelectedCharacter(1));
			}

		protected void OnDestroy()
			{
				_singleImageLoader.Dispose();
			}

		public void UpdateCharacters(AvailableCharactersResponseMessage message)
			{
                _items = message.Items;
                NewCharacterButton.gameObject.SetActive(message.CanCreateNewCharacters);
			    NewCharacterButtonHolder.gameObject.SetActive(!message.CanCreateNewCharacters);
				if (message.CanCreateNewCharacters)
					{
						ResourceStrings.LocalizeText(NewCharacterButton.GetComponentInChildren<Text>(), "scenes.launchscene.characterselect.new_character");
						this.NewCharacterButton.onClick.AddListener(FireNewCharacterCreate);
					}
				// With a single character the arrows are disabled and hidden, since cycling would
				// only wrap back to the same entry.
				bool multiUsers = message.Items.Count > 1;
				LeftSelectorArrow.enabled = multiUsers;
				LeftSelectorArrow.GetComponent<Image>().enabled = multiUsers;
				RightSelectorArrow.enabled = multiUsers;
				RightSelectorArrow.GetComponent<Image>().enabled = multiUsers;
				this._selectedIndex = 0;
				UpdateCurrentUserWidget();
				gameObject.SetActive(true);
			}

		private void InitializeLastLoggedTimeDescription(long? lastEnterTime)
			{
				// LastEnterTime is read as milliseconds after GameTime.Jan1st1970 (10000 ticks per
				// millisecond); null becomes that date itself, which lands in the long-ago band.
				var enterTime = new DateTime(GameTime.Jan1st1970.Ticks + (lastEnterTime.GetValueOrDefault() * 10000));
				var timeSpan = DateTime.UtcNow - enterTime;
				Color stateColor = ColorConsts.LaunchScene_Last_Enter_Green;
				string timeText = "character.lastplayed.today";
				// Bands by whole days elapsed: 0 or a future time is today and 1 is yesterday,
				// both green; 2–7 recently and 8–14 week in yellow; over 14 long ago in red. For
				// example, 10 days gives the week key in yellow.
				if (timeSpan.Days == 1)
					timeText = "character.lastplayed.yesterday";
				else if (timeSpan.Days >= 2 && timeSpan.Days <= 7)
					{
						timeText = "character.lastplayed.recently";
						stateColor = ColorConsts.LaunchScene_Last_Enter_Yellow;
					}
				else if (timeSpan.Days >= 8 && timeSpan.Days <= 14)
					{
						timeText = "character.lastplayed.week";
						stateColor = ColorConsts.LaunchScene_Last_Enter_Yellow;
					}
				else if (timeSpan.Days > 14)
					{
						timeText = "character.lastplayed.longago";
						stateColor = ColorConsts.LaunchScene_Last_Enter_Red;
					}
				LastLoggedTimeDescriptionText.color = stateColor;
				LastLoggedTimeDescriptionText.text = ResourceStrings.GetString(timeText);
			}

		private string GenerateUserDescription(int? classId, int level)
			{
				// A null or non-positive classId falls to the no-class string, since the lifted
				// comparison is false for null; classId 3 at level 12 gives the class-3 string, a
				// newline, then "12 " and the level word.
				string @class = ResourceStrings.GetString(classId > 0 ? "character.params.class." + classId : "character.params.class.without_class");
				string lvl = level + " " + ResourceStrings.GetString("character.params.level_genitive");
				return @class + "\n" + lvl;
			}

		private void UpdateCurrentUserWidget()
			{
				var item = _items[_selectedIndex];
				LoginText.text = item.Login;
				ClassAndLevelText.text = GenerateUserDescription(item.ClassId, item.Level);
				InitializeLastLoggedTimeDescription(item.LastEnterTime);
				if (item.ClassId > 0)
					{
						ClassImage.sprite = AtlasUtils.GetSmallClassIcon((ERPGClass)item.ClassId);
						ClassImage.gameObject.SetActive(true);
					}
				else
					ClassImage.gameObject.SetActive(false);

				// The avatar stays hidden until the loader invokes its callback, so the previous
				// character's picture is not shown in the meantime.
				AvatarImage.enabled = false;
				_singleImageLoader.LoadAvatarImage(-1, item.Avatar, () => AvatarImage.enabled = true, false);
			}

		private int _selectedIndex = -1;

		private void ChangeSelectedCharacter(int indexDelta)
			{
				if (_items != null && _selectedIndex >= 0)
					{
						// Wraps at both ends: with 3 characters, -1 from index 0 gives 2 and +1
						// from index 2 gives 0.
						_selectedIndex += indexDelta;
						if (_selectedIndex < 0)
							_selectedIndex = _items.Count - 1;
						if (_selectedIndex >= _items.Count)
							_selectedIndex = 0;
						UpdateCurrentUserWidget();
					}
			}

		protected virtual void FireCharacterSelected(int selectedCharacterId)
			{
				var handler = OnCharacterSelected;
				if (handler != null)
					handler(selectedCharacterId);
			}

		protected virtual void FireNewCharacterCreate()
			{
				var handler = OnNewCharacterCreate;
				if (handler != null)
					handler();
			}
	}
