/// <summary>
/// Gives each GUI element kind an integer depth from -14 to 27. Members are not in numeric order,
/// and several share a value: three are 10, and two each are 11 and 12. Such members are equal once
/// cast to int.
/// </summary>
public enum GUIDepthLayer {
	droppedCard = -14,
	background2 = -13,
	monsterFace = -12,
	monsterFaceEffect = -10,
	nonBatched = -9,
	worldAreaMask = -8,
	playerFace = -7,
	playerFaceEffect1 = -6,
	playerFaceEffect2 = -5,
	playerFaceEffect3 = -4,
	background = -3,
	logonTarget = -2,
	textLayer = -1,
	scaledTextLayer = 0,
	puzzleGemBottom = 1,
	puzzleGem = 2,
	fakePuzzleGem = 11,
	puzzleGemMask = 3,
	currentGem = 5,
	timeBar = 6,
	projectile = 7,
	hitEffect = 8,
	tutorialPic = 10,
	onScreenKeyBoard = 10,
	dialogBlockControlMask = 10,
	inactiveMask = 11,
	additionalHelperIcon = 12,
	dialogBoxLayer = 27,
	blackBorder = 12
}
