/// <summary>
/// One id per MenuState screen. No code stores or compares these as numbers, so only
/// NullStateID is placed on purpose: first, as the value of a state not yet set.
/// </summary>
public enum StateID
{
	NullStateID,
	MainMenuState,
	CitySelectionState,
	LevelSelectionState,
	InGameState,
	PauseMenuState,
	LevelResultState,
	UpgradeMenuState,
	ExteriorUpgradeState,
	StoreMenuState,
	AchievementState,
	CareerState,
	SlotMachineState
}
