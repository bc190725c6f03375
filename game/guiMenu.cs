/*
 * Serializable enum naming menu screens, modal dialogs and settings pages, starting with mainMenu.
 */
using System;

[Serializable]
public enum guiMenu {
	mainMenu,
	newGame,
	continueButton,
	loadGame,
	Options,
	Credits,
	playScreen,
	modalNewGame,
	modalQuitGame,
	loadLevels,
	Language,
	Audio,
	Video,
	Controls,
	difficultyEnum,
	ShadowsQ,
	LightingQ,
	EffectsQ,
	TexturesQ,
	AAQ,
}
