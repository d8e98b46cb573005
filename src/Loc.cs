// The places of the game: the three colonies in the order of the HUD's columns (0..2), then
// home (3), the hangar.
public enum Loc
{
	earth = 0,
	blackberry = 1,
	mars = 2,
	hangar = 3
}
