/*
 * Handles the match-finding and hint side of the block grid, plus a few drawing and level-query
 * helpers. It draws 64-pixel buttons from texture atlases and tests them for touch, and answers
 * level questions from gameMode, currentWorld, level flags and activeItems. evaluateBlocks runs
 * over many calls, trying scrolls of each row and column on a copy of the grid and publishing the
 * best result into the evaluationHighest fields. evaluateBlocksNew rebuilds the match markers and
 * block marks from the live grid on every call and picks one marker at random after a countdown
 * that resetEval starts. A fixed pool of falling objects is advanced each call, and rewards are
 * applied when an object finishes.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;

namespace Sample
{
public partial class Game
{
	/// <summary>
	/// Draws button `type` centred on (x, y) and returns true only when it is touched; unknown
	/// types draw nothing and return false.
	/// </summary>
	private bool drawAnySmallButton(int type, float x, float y, int noFade, float size, ref limeVECTOR4 c, int ignoreTouches)
	{
		// When noFade is nonzero, thisCol is left as it is, so the button uses whatever colour an
		// earlier call set.
		if (noFade == 0) {
			thisCol.x = c.x;
			thisCol.y = c.y;
			thisCol.z = c.z;
			thisCol.w = c.w;
		}
		// The drawn size is fixed at 64, so the hit radius below is always 32.
		size = 64f;
		// Each type picks a texture and one cell of it: types 0, 1, 5 and 6 take a half-by-half
		// cell of buttonsSmallTexture, and the others take quarter-by-quarter cells of the medium
		// or extra textures.
		switch (type) {
		case 1:
			limeDrawSprite(ref buttonsSmallTexture, x - size / 2f, y - size / 2f, size, size, 0.5f, 0f, 0.5f, 0.5f, ref thisCol);
			break;
		case 4:
			limeDrawSprite(ref extraButtonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0f, 0.25f, 0.25f, 0.25f, ref thisCol);
			break;
		case 0:
			limeDrawSprite(ref buttonsSmallTexture, x - size / 2f, y - size / 2f, size, size, 0f, 0f, 0.5f, 0.5f, ref thisCol);
			break;
		case 2:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0f, 0.5f, 0.25f, 0.25f, ref thisCol);
			break;
		case 18:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.25f, 0.75f, 0.25f, 0.25f, ref thisCol);
			break;
		case 3:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.5f, 0.5f, 0.25f, 0.25f, ref thisCol);
			break;
		case 5:
			limeDrawSprite(ref buttonsSmallTexture, x - size / 2f, y - size / 2f, size, size, 0f, 0.5f, 0.5f, 0.5f, ref thisCol);
			break;
		case 6:
			limeDrawSprite(ref buttonsSmallTexture, x - size / 2f, y - size / 2f, size, size, 0.5f, 0.5f, 0.5f, 0.5f, ref thisCol);
			break;
		case 7:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0f, 0.75f, 0.25f, 0.25f, ref thisCol);
			break;
		case 8:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.25f, 0.25f, 0.25f, 0.25f, ref thisCol);
			break;
		case 9:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.75f, 0.5f, 0.25f, 0.25f, ref thisCol);
			break;
		case 10:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.75f, 0.25f, 0.25f, 0.25f, ref thisCol);
			break;
		case 11:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.75f, 0f, 0.25f, 0.25f, ref thisCol);
			break;
		case 12:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.5f, 0.75f, 0.25f, 0.25f, ref thisCol);
			break;
		case 13:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.5f, 0f, 0.25f, 0.25f, ref thisCol);
			break;
		case 14:
			limeDrawSprite(ref extraButtonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.75f, 0f, 0.25f, 0.25f, ref thisCol);
			break;
		case 15:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.25f, 0.5f, 0.25f, 0.25f, ref thisCol);
			break;
		case 16:
			limeDrawSprite(ref titleTexture, x - size / 2f, y - size / 2f, size, size, 0.7480469f, 0.7480469f, 0.25f, 0.25f, ref thisCol);
			break;
		case 17:
			limeDrawSprite(ref buttonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.75f, 0.75f, 0.25f, 0.25f, ref thisCol);
			break;
		case 19:
			limeDrawSprite(ref extraButtonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.25f, 0f, 0.25f, 0.25f, ref thisCol);
			break;
		case 20:
			limeDrawSprite(ref extraButtonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0f, 0f, 0.25f, 0.25f, ref thisCol);
			break;
		case 21:
			limeDrawSprite(ref extraButtonsMedTexture, x - size / 2f, y - size / 2f, size, size, 0.5f, 0f, 0.25f, 0.25f, ref thisCol);
			break;
		default:
			return false;
		}
		// A touch only counts when touches are not ignored and the first entry of
		// limeLastTouchScreenX is -1.
		if (ignoreTouches == 0)
			if (limeLastTouchScreenX[0] == -1) {
				if (isCircleTouched(x, y, (int)size / 2))
					return true;
			}
		return false;
	}

	private bool isArctic()
	{
		if (!(gameMode == 1))
			return false;
		else if (currentWorld == 1)
			return true;
		else
			return false;
	}

	public bool drawSmallButton(int type, float x, float y, int noFade, int ignoreTouches)
	{
		return drawAnySmallButton(type, x, y, noFade, 48f, ref fadeCol, ignoreTouches);
	}

	private bool isInSwapMode()
	{
		return false;
	}

	/// <summary>
	/// Remove mode is on whenever activeItems[5] is nonzero; auto-help below uses activeItems[2]
	/// the same way.
	/// </summary>
	private bool isInRemoveMode()
	{
		if (!(activeItems[5] == 0f))
			return true;
		else
			return false;
	}

	private bool isInAutoHelpMode()
	{
		if (!(activeItems[2] == 0f))
			return true;
		else
			return false;
	}

	private bool isSpaceLevel()
	{
		if (!(gameMode == 1))
			return false;
		else if (currentWorld == 5)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Bits of the current stage's flags field pick the special stage kinds: 4 here, 2 for the
	/// minesweeper bonus and 1 for the pick-3 bonus, and only in gameMode 1.
	/// </summary>
	private bool isUFOLevel()
	{
		if (!(gameMode == 1))
			return false;
		else if ((worlds[currentWorld].levelDefs[currentStage].flags & 4) != 0)
			return true;
		else
			return false;
	}

	private bool isMinesweeperBonus()
	{
		if (!(gameMode == 1))
			return false;
		else if ((worlds[currentWorld].levelDefs[currentStage].flags & 2) != 0)
			return true;
		else
			return false;
	}

	private bool isPick3Bonus()
	{
		if (!(gameMode == 1))
			return false;
		else if ((worlds[currentWorld].levelDefs[currentStage].flags & 1) != 0)
			return true;
		else
			return false;
	}

	private bool isEggstatic()
	{
		if (!(gameMode == 1))
			return false;
		else
			return false;
	}

	/// <summary>
	/// Restarts the incremental search in evaluateBlocks: no cells done, one cell allowed on the
	/// next pass, no best move yet (-1 coordinates).
	/// </summary>
	private void resetEval()
	{
		tempEval.currentProgress = 0;
		tempEval.targetProgress = 1;
		tempEval.highest = 0;
		tempEval.sx = -1;
		tempEval.sy = -1;
		tempEval.ex = -1;
		tempEval.ey = -1;
		// evaluateBlocks waits through this many calls before it starts searching.
		tempEval.delay = 60;
		// evaluateBlocksNew counts this up by one per call and chooses a marker once it reaches
		// -1, which takes 59 calls.
		theOneMatch = -60;
	}

	/// <summary>
	/// Finds the first column in `row` marked in tempEval.blocksToRemove, records it as endX/endY,
	/// and returns that column minus addx, wrapped into the row width.
	/// </summary>
	private int findStartX(int row, int addx)
	{
		for (int i = 0; i < currentWidth; i++) {
			if (tempEval.blocksToRemove[(row * 8 + i)] != 0) {
				int result = i - addx;
				tempEval.endX = i;
				tempEval.endY = row;
				// Example: width 8, marked column 2, addx 5 gives -3, which wraps to 5.
				while (result < 0) {
					result += currentWidth;
				}
				return result;
			}
		}
		// With no marked block in the row, 0 is returned and endX/endY keep their old values.
		return 0;
	}

	private int findStartY(int col, int addy)
	{
		for (int i = 0; i < currentHeight; i++) {
			if (tempEval.blocksToRemove[(i * 8 + col)] != 0) {
				int result = i - addy;
				tempEval.endX = col;
				tempEval.endY = i;
				while (result < 0) {
					result += currentHeight;
				}
				return result;
			}
		}
		return 0;
	}

	/// <summary>
	/// Turns the stored shift amount into a start position. A row move always has sy equal to ey; a
	/// column move never does, because its shift is at most currentHeight - 1.
	/// </summary>
	private void calcEvalPos()
	{
		if (tempEval.sy == tempEval.ey) {
			tempEval.addX = findStartX(tempEval.sy, tempEval.addX);
			tempEval.addY = tempEval.sy;
		} else {
			tempEval.addY = findStartY(tempEval.sx, tempEval.addY);
			tempEval.addX = tempEval.sx;
		}
	}

	/// <summary>
	/// Searches for the single row or column scroll that removes the most blocks, spread over many
	/// calls. It does nothing while blocks are falling.
	/// </summary>
	private void evaluateBlocks()
	{
		if (areThereAnyFallingBlocks())
			return;
		int sourceY;
		int sourceX;
		int j;
		int num;
		if (tempEval.delay > 0) {
			tempEval.delay--;
		} else {
			// Each cell index p maps to row p / currentWidth and column p % currentWidth. Both the
			// row and the column through that cell are tried.
			while (tempEval.currentProgress < tempEval.targetProgress) {
				sourceY = tempEval.currentProgress / currentWidth;
				sourceX = tempEval.currentProgress % currentWidth;
				// Work on a fresh copy in eGrid so the live grid is never changed by the trial
				// scrolls. The copy covers the whole 8-by-8 storage, whatever the current size.
				for (num = 0; num < (int)(8 * 8); num++) {
					eGrid[num].copyOf(ref grid[num]);
				}
				int num2;
				// The row is only tried when howManyBlocksInRow reports no type-10 blocks in it.
				if (howManyBlocksInRow(sourceY, ref eGrid, 10) == 0) {
					j = 0;
					for (; j < currentWidth - 1; j++) {
						num2 = 0;
						// scrollRowRight is applied again on each pass over the same copy, so pass
						// j tests a total shift of j + 1.
						scrollRowRight(sourceY, ref eGrid);
						checkIfRemoveAny2(ref eGrid, 0, 0, 1);
						num2 = countBlocksToRemove();
						// Strictly greater, so on a tie the earlier cell and smaller shift are
						// kept.
						if (num2 > tempEval.highest) {
							tempEval.highest = num2;
							tempEval.sx = sourceX;
							tempEval.sy = sourceY;
							tempEval.ex = (sourceX + j + 1) % currentWidth;
							tempEval.ey = sourceY;
							tempEval.addX = j + 1;
							tempEval.addY = 0;
							for (num = 0; num < (int)(8 * 8); num++) {
								tempEval.blocksToRemove[num] = blocksToRemove[num];
							}
							// calcEvalPos replaces the shift just stored in addX with a start
							// column from findStartX.
							calcEvalPos();
						}
					}
				}
				for (num = 0; num < (int)(8 * 8); num++) {
					eGrid[num].copyOf(ref grid[num]);
				}
				// The column test repeats the row test on a new copy, using the column through the
				// cell and the type-10 check for that column.
				if (howManyBlocksInColumn(sourceX, ref eGrid, 10) == 0) {
					j = 0;
					for (; j < currentHeight - 1; j++) {
						num2 = 0;
						scrollColumnDown((short)sourceX, ref eGrid);
						checkIfRemoveAny2(ref eGrid, 0, 0, 1);
						num2 = countBlocksToRemove();
						if (num2 > tempEval.highest) {
							tempEval.highest = num2;
							tempEval.sx = sourceX;
							tempEval.sy = sourceY;
							tempEval.ex = sourceX;
							tempEval.ey = (sourceY + j + 1) % currentHeight;
							tempEval.addX = 0;
							tempEval.addY = j + 1;
							for (num = 0; num < (int)(8 * 8); num++) {
								tempEval.blocksToRemove[num] = blocksToRemove[num];
							}
							calcEvalPos();
						}
					}
				}
				tempEval.currentProgress++;
			}
			// The limit rises by one per call, capped at the grid area, so after the first call
			// one more cell is searched on each call.
			if (tempEval.targetProgress < currentWidth * currentHeight) {
				tempEval.targetProgress++;
				if (tempEval.targetProgress > currentWidth * currentHeight)
					tempEval.targetProgress = currentWidth * currentHeight;
			} else {
				// Once every cell has been searched, the best move is copied to the fields that
				// other code reads. This repeats on each later call until resetEval runs again.
				evaluationHighestX = tempEval.sx;
				evaluationHighestY = tempEval.sy;
				evaluationHighestEX = tempEval.ex;
				evaluationHighestEY = tempEval.ey;
				for (num = 0; num < (int)(8 * 8); num++) {
					evaluationBlocksToRemove[num] = tempEval.blocksToRemove[num];
				}
				evaluationHighestAddX = tempEval.addX;
				evaluationHighestAddY = tempEval.addY;
				evaluationHighestEndX = tempEval.endX;
				evaluationHighestEndY = tempEval.endY;
				return;
			}
		}
	}

	/// <summary>
	/// Tests whether (x, y) holds a block of `type`. There is no wrapping: cells outside the
	/// current width or height return false.
	/// </summary>
	private bool isTypeAt(int x, int y, int type, ref BLOCK[] pgrid)
	{
		if (x < 0 || y < 0)
			return false;
		else if (x >= currentWidth || y >= currentHeight)
			return false;
		else {
			int num = (int)pgrid[x + y * 8].type;
			if (isEggstatic())
				if (num == 12) {
					num = (int)pgrid[x + y * 8].data;
				}
			// Caged cells never match; a block of type 8 matches any requested type.
			if (grid[x + y * 8].caged == 0 && (num == type || pgrid[x + y * 8].type == 8)) {
				return true;
			} else
				return false;
		}
	}

	/// <summary>
	/// Wraps val into the range 0 to max - 1, for example -1 becomes 7 and 9 becomes 1 when max is
	/// 8. max must be positive or the second loop never ends.
	/// </summary>
	private int validate(int val, int max)
	{
		while (val < 0)
			val += max;
		while (!(val < max))
			val -= max;
		return val;
	}

	/// <summary>
	/// Stores one hint marker after wrapping every coordinate into the grid. x,y is a block of the
	/// pair, mx,my the gap, ax,ay the candidate block, and atype the arrow kind.
	/// </summary>
	private void addMatchMarker(int x, int y, int mx, int my, int horizontal, int ax, int ay, int atype)
	{
		x = validate(x, (int)currentWidth);
		y = validate(y, (int)currentHeight);
		mx = validate(mx, (int)currentWidth);
		my = validate(my, (int)currentHeight);
		ax = validate(ax, (int)currentWidth);
		ay = validate(ay, (int)currentHeight);
		matchMarkers[matchMarkersNum].x = x;
		matchMarkers[matchMarkersNum].y = y;
		matchMarkers[matchMarkersNum].missingX = mx;
		matchMarkers[matchMarkersNum].missingY = my;
		matchMarkers[matchMarkersNum].horizontal = horizontal;
		matchMarkers[matchMarkersNum].arrowX = ax;
		matchMarkers[matchMarkersNum].arrowY = ay;
		matchMarkers[matchMarkersNum].arrowType = atype;
		// Once the count passes 255 it stops growing at 256, and each later marker overwrites that
		// same entry.
		if (matchMarkersNum > 255)
			return;
		matchMarkersNum++;
	}

	/// <summary>
	/// Sets a mark for one cell and ignores cells outside the grid.
	/// </summary>
	private void markTheBlock(int x, int y, int t)
	{
		if (x < 0 || y < 0 || x >= (int)currentWidth || y >= (int)currentHeight)
			return;
		// A mark of 1 is only written into an empty cell, so it never replaces a 2 set earlier in
		// the same pass. Other values always overwrite.
		if (t == 1) {
			if (evaluationBlocksToMark[x + y * 8] == 0)
				evaluationBlocksToMark[x + y * 8] = (short)t;
		} else {
			evaluationBlocksToMark[x + y * 8] = (short)t;
		}
	}

	/// <summary>
	/// Returns the column of an uncaged block of `type` in `row`, or -1 if there is none. A type-12
	/// block counts as its data value.
	/// </summary>
	private int checkIfBlockInRow(int col, int row, int type, ref BLOCK[] pgrid)
	{
		int i;
		int flag = 0;
		while (row < 0) {
			row += currentHeight;
			flag = 1;
		}
		while (!(row < currentHeight)) {
			row -= currentHeight;
			flag = 1;
		}
		int num = (int)pgrid[row * 8 + col].type;
		if (num == 12) {
			num = (int)pgrid[row * 8 + col].data;
		}
		// If the row had to be wrapped, only the cell at `col` is checked. For example, row -1
		// with height 8 only looks at (col, 7).
		if (flag != 0) {
			if (num == type && pgrid[row * 8 + col].caged == 0)
				return col;
			else
				return -1;
		} else {
			// Otherwise the whole row is scanned and the leftmost match is returned.
			for (i = 0; i < currentWidth; i++) {
				num = (int)pgrid[row * 8 + i].type;
				if (num == 12) {
					num = (int)pgrid[row * 8 + i].data;
				}
				if (num == type && pgrid[row * 8 + i].caged == 0)
					return i;
			}
			return -1;
		}
	}

	/// <summary>
	/// Same as checkIfBlockInRow with rows and columns swapped: it returns a row index, and only
	/// the cell in `row` is checked when the column had to be wrapped.
	/// </summary>
	private int checkIfBlockInCol(int col, int row, int type, ref BLOCK[] pgrid)
	{
		int i;
		int flag = 0;
		while (col < 0) {
			col += currentWidth;
			flag = 1;
		}
		while (!(col < currentWidth)) {
			col -= currentWidth;
			flag = 1;
		}
		int num = (int)pgrid[row * 8 + col].type;
		if (num == 12) {
			num = (int)pgrid[row * 8 + col].data;
		}
		if (flag != 0) {
			if (num == type && pgrid[row * 8 + col].caged == 0)
				return row;
			else {
				return -1;
			}
		} else {
			for (i = 0; i < currentHeight; i++) {
				num = (int)pgrid[i * 8 + col].type;
				if (num == 12) {
					num = (int)pgrid[i * 8 + col].data;
				}
				if (num == type && pgrid[i * 8 + col].caged == 0)
					return i;
			}
			return -1;
		}
	}

	/// <summary>
	/// Finds every place where two blocks of a type are adjacent, or one apart, in a line. For
	/// each, it checks whether a third block of that type sits in the gap's crossing line and could
	/// be scrolled in. Qualifying places get block marks and a match marker.
	/// </summary>
	private void evaluateBlocksNew()
	{
		int i;
		int num2;
		BLOCK[] array = grid;
		matchMarkersNum = 0;
		i = 0;
		for (; i < (int)(8 * 8); i++)
			evaluationBlocksToMark[i] = 0;
		i = 0;
		while (i < currentWidth) {
			num2 = 0;
			while (num2 < currentHeight) {
				int num3;
				int num4;
				int num = (int)array[i + num2 * 8].type;
				if (num == 12) {
					num = (int)array[i + num2 * 8].data;
				}
				// Caged cells and type-30 blocks never start a pattern.
				if (array[i + num2 * 8].caged != 0 || array[i + num2 * 8].type == 30) {
				} else {
					// The pair at columns i and i+1 can be extended at column i-1 or i+2.
					if (isTypeAt(i + 1, num2, num, ref grid)) {
						num3 = checkIfBlockInCol(i - 1, num2, 10, ref grid);
						num4 = checkIfBlockInCol(i - 1, num2, num, ref grid);
						// The crossing column must hold no type-10 block and must hold a block of
						// this type. The pair is marked 1 and the gap cell is marked 2.
						if (num3 == -1 && num4 != -1) {
							markTheBlock(i, num2, 1);
							markTheBlock(i + 1, num2, 1);
							markTheBlock(i - 1, num2, 2);
							// Arrow kinds for column searches are 4 when the candidate's row is
							// above num2 (smaller index) and 2 when below. In row searches further
							// down, they are 3 when the candidate's column is smaller than i and 1
							// when larger.
							if (num4 == num2) {
								addMatchMarker(i, num2, (int)(i - 1), (int)num2, 1, i - 1, (int)num4, i > validate(num4, (int)currentWidth) ? 1 : 3);
							} else
								addMatchMarker(i, num2, (int)(i - 1), (int)num2, 1, i - 1, (int)num4, num2 > num4 ? 4 : 2);
						}
						num3 = checkIfBlockInCol(i + 2, num2, 10, ref grid);
						num4 = checkIfBlockInCol(i + 2, num2, num, ref grid);
						if (num3 == -1 && num4 != -1) {
							markTheBlock(i, num2, 1);
							markTheBlock(i + 1, num2, 1);
							markTheBlock(i + 2, num2, 2);
							if (num4 == num2)
								addMatchMarker(i + 1, num2, (int)(i + 2), (int)num2, 1, i + 2, (int)num4, i > validate(num4, (int)currentWidth) ? 1 : 3); else
								addMatchMarker(i + 1, num2, (int)(i + 2), (int)num2, 1, i + 2, (int)num4, num2 > num4 ? 4 : 2);
						}
					}
					// The gap pattern: blocks at i and i+2 need the third block in column i+1.
					if (isTypeAt(i + 2, num2, num, ref grid)) {
						num3 = checkIfBlockInCol(i + 1, num2, 10, ref grid);
						num4 = checkIfBlockInCol(i + 1, num2, num, ref grid);
						if (num3 == -1 && num4 != -1) {
							markTheBlock(i, num2, 1);
							markTheBlock(i + 2, num2, 1);
							markTheBlock(i + 1, num2, 2);
							if (num4 == num2)
								addMatchMarker(i + 1, num2, (int)(i + 1), (int)num2, 1, i + 1, (int)num4, i > validate(num4, (int)currentWidth) ? 1 : 3); else
								addMatchMarker(i + 1, num2, (int)(i + 1), (int)num2, 1, i + 1, (int)num4, num2 > num4 ? 4 : 2);
						}
					}
					// The vertical cases mirror the horizontal ones, searching the rows above,
					// below or between for a candidate in column i.
					if (isTypeAt(i, num2 + 1, num, ref grid)) {
						num3 = checkIfBlockInRow(i, num2 - 1, 10, ref grid);
						num4 = checkIfBlockInRow(i, num2 - 1, num, ref grid);
						if (num3 == -1 && num4 != -1) {
							markTheBlock(i, num2, 1);
							markTheBlock(i, num2 + 1, 1);
							markTheBlock(i, num2 - 1, 2);
							if (num4 == i)
								addMatchMarker(i, num2, (int)i, (int)(num2 - 1), 0, num4, num2 - 1, num2 > validate(num4, (int)currentHeight) ? 2 : 4); else
								addMatchMarker(i, num2, (int)i, (int)(num2 - 1), 0, num4, num2 - 1, i > num4 ? 3 : 1);
						}
						num3 = checkIfBlockInRow(i, num2 + 2, 10, ref grid);
						num4 = checkIfBlockInRow(i, num2 + 2, num, ref grid);
						if (num3 == -1 && num4 != -1) {
							markTheBlock(i, num2, 1);
							markTheBlock(i, num2 + 1, 1);
							markTheBlock(i, num2 + 2, 2);
							if (num4 == i)
								addMatchMarker(i, num2 + 1, (int)i, (int)(num2 + 2), 0, num4, num2 + 2, num2 > validate(num4, (int)currentHeight) ? 2 : 4); else
								addMatchMarker(i, num2 + 1, (int)i, (int)(num2 + 2), 0, num4, num2 + 2, i > num4 ? 3 : 1);
						}
					}
					if (isTypeAt(i, num2 + 2, num, ref grid)) {
						num3 = checkIfBlockInRow(i, num2 + 1, 10, ref grid);
						num4 = checkIfBlockInRow(i, num2 + 1, num, ref grid);
						if (num3 == -1 && num4 != -1) {
							markTheBlock(i, num2, 1);
							markTheBlock(i, num2 + 2, 1);
							markTheBlock(i, num2 + 1, 2);
							if (num4 == i)
								addMatchMarker(i, num2 + 1, (int)i, (int)(num2 + 1), 0, num4, num2 + 1, num2 > validate(num4, (int)currentHeight) ? 2 : 4); else
								addMatchMarker(i, num2 + 1, (int)i, (int)(num2 + 1), 0, num4, num2 + 1, i > num4 ? 3 : 1);
						}
					}
				}
				num2++;
			}
			i++;
		}
		// After the countdown, one marker index is picked while the board is still. It then stays
		// at or above 0, so it is not re-picked until resetEval.
		if (theOneMatch < -1)
			theOneMatch++;
		if (theOneMatch == -1 && !areThereAnyFallingBlocks() && matchMarkersNum > 0)
			theOneMatch = random.Next() % matchMarkersNum;
	}

	private void initFallingObjects()
	{
		for (int i = 0; i < MAX_FALLINGOBJECTS; i++) {
			fallingObjects[i].clear();
		}
	}

	/// <summary>
	/// Advances every active falling object each unpaused call. The step is divided by
	/// limeFPSScaleFactor; at a factor of 1, type 5 takes 100 calls and the default types take 50.
	/// </summary>
	private void updateFallingObjects()
	{
		if (gamePaused != 0)
			return;
		for (int i = 0; i < MAX_FALLINGOBJECTS; i++) {
			if (fallingObjects[i].active != 0) {
				// Types 7 to 14 move at DEBUG_FALLINGSPEED.
				if (fallingObjects[i].type >= 7 && fallingObjects[i].type <= 14) {
					fallingObjects[i].progress += DEBUG_FALLINGSPEED / limeFPSScaleFactor;
				} else if (fallingObjects[i].type == 5) {
					fallingObjects[i].progress += 0.01f / limeFPSScaleFactor;
				} else {
					fallingObjects[i].progress += 0.02f / limeFPSScaleFactor;
				}
				// Reaching 1 deactivates the object and applies its effect once.
				if (fallingObjects[i].progress >= 1f) {
					fallingObjects[i].active = 0;
					if (fallingObjects[i].type == 5) {
						// Type 5 ORs its data bits into dinoParts; type 6 adds a life.
						dinoParts |= (int)fallingObjects[i].data;
					}
					if (fallingObjects[i].type == 6) {
						lives++;
					}
					if (fallingObjects[i].type >= 7 && fallingObjects[i].type <= 14) {
						lastTreasures[fallingObjects[i].type - 7]++;
						// Types 7 to 14 count into lastTreasures[type - 7] and start that slot's
						// delay at 1 only if it was at 0.
						if (fallingTreasuresDelay[fallingObjects[i].type - 7] == 0f) {
							fallingTreasuresDelay[fallingObjects[i].type - 7] = 1f;
						}
					}
				}
				// A negative progress deactivates the object without any effect.
				if (fallingObjects[i].progress < 0f)
					fallingObjects[i].active = 0;
			}
		}
	}

	/// <summary>
	/// Places a new object in the first slot whose active is 0, with progress 0. When all
	/// MAX_FALLINGOBJECTS slots are busy, the object is dropped.
	/// </summary>
	private void insertFallingObject(float sx, float sy, float ex, float ey, int type, int data, float data1)
	{
		for (int i = 0; i < MAX_FALLINGOBJECTS; i++) {
			FALLING_OBJECT fallingObject = fallingObjects[i];
			if (fallingObject.active == 0) {
				fallingObject.active = 1;
				fallingObject.type = type;
				fallingObject.sx = sx;
				fallingObject.sy = sy;
				fallingObject.ex = ex;
				fallingObject.ey = ey;
				fallingObject.progress = 0f;
				fallingObject.data = data;
				fallingObject.data1 = data1;
				return;
			}
		}
	}
}
}
