using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The match-3 board of a level, on the level's main object beside WinningConditions and GameUIManager.
/// It builds the board from the start layout, takes the player's taps (JMFRelay), swaps, finds lines through
/// the piece definitions, destroys and scores pieces, hits panels, lets pieces fall and refills on the frame
/// clock, and when the board is still looks for a possible move, shuffling when there is none.
/// </summary>
public class GameManager : MonoBehaviour {
	public int boardWidth = 9;
	public int boardHeight = 9;
	/// <summary>Cell size in world units.</summary>
	public float size = 3f;
	public BoardType boardType = BoardType.Square;
	public int NumOfActiveType = 5;
	public Gravity gravity = Gravity.DOWN;
	public NewPieceMethod newPieceMethod = NewPieceMethod.FallByGravity;
	/// <summary>Seconds a swap takes.</summary>
	public float gameUpdateSpeed = 0.2f;
	/// <summary>Seconds between destroying pieces and the fall that follows.</summary>
	public float gravityDelayTime = 0.1f;
	/// <summary>Seconds a piece takes to fall one cell.</summary>
	public float gravityDropSpeed = 0.1f;
	/// <summary>Seconds the board stays still before it is checked for matches.</summary>
	public float matchCheckSpeed = 0.1f;
	public bool delayedGravity;
	public bool usingPoolManager;
	public GameObject pieceManager;
	public PieceDefinition[] pieceTypes = new PieceDefinition[0];
	public PanelDefinition[] panelTypes = new PanelDefinition[0];
	public GameObject subPanelManager;
	public AudioPlayer audioScript;
	public CustomAnimations animScript;
	public GameUIManager gum;
	public GameObject DianjiTishikuang;
	public ResetBoardAnimation resetBoardAnimation;
	[Tooltip("Start panels \"x,y,panelTypes index,strength;...\"; other cells are panelTypes[0]")]
	public string panelLayout = "";
	[Tooltip("Start pieces \"x,y,pieceTypes index,colour;...\"; other cells are spawned")]
	public string pieceLayout = "";
	[Tooltip("Walls \"x,y,h;...\": between x,y and the cell above (h) or on the right (v)")]
	public string wallLayout = "";

	[HideInInspector] public GameState gameState = GameState.GamePending;
	[HideInInspector] public bool canMove;
	[HideInInspector] public int moves;
	[HideInInspector] public int score;
	/// <summary>Pieces destroyed per colour.</summary>
	[HideInInspector] public int[] matchCount = new int[9];
	[HideInInspector] public List<int> slotList = new List<int>();
	[HideInInspector] public bool checkedPossibleMove;
	[HideInInspector] public bool isCheckingPossibleMoves;
	[HideInInspector] public List<SubBoardPanel> subPanels = new List<SubBoardPanel>();
	[HideInInspector] public Board selected;

	class Match {
		public List<Board> cells = new List<Board>();
		public int longestX, longestY;
	}

	Board[,] cells;
	List<Board> fallOrder;
	List<GamePiece> moving = new List<GamePiece>();
	List<List<Board>> lines = new List<List<Board>>();
	List<Board> batch;
	Board[] lastSwap = new Board[0];
	int busy, cascade, gx, gy;
	float clock, waitUntil;
	bool settled, matchesChecked, started;

	public Board[,] board {
		get { ensureBoard(); return cells; }
	}

	void Awake() {
		JMFUtils.gm = this;
		if (gum == null)
			gum = GetComponent<GameUIManager>();
	}

	/// <summary>The board is built once every script has started (the spawned kinds weigh their colours in Start).</summary>
	IEnumerator Start() {
		yield return null;
		ensureBoard();
	}

	// ---------- building ----------

	void ensureBoard() {
		if (cells != null)
			return;
		JMFUtils.gm = this;
		cells = new Board[boardWidth, boardHeight];
		gx = gravity == Gravity.LEFT ? -1 : gravity == Gravity.RIGHT ? 1 : 0;
		gy = gravity == Gravity.DOWN ? -1 : gravity == Gravity.UP ? 1 : 0;
		Dictionary<int, string[]> panelAt = layout(panelLayout), pieceAt = layout(pieceLayout);
		fallOrder = new List<Board>();
		for (int x = 0; x < boardWidth; x++) {
			for (int y = 0; y < boardHeight; y++) {
				Board b = cells[x, y] = new Board(this, x, y);
				string[] p;
				b.panel = panelAt.TryGetValue(x * 1000 + y, out p) ? new BoardPanel(b, panelTypes[int.Parse(p[2])], int.Parse(p[3])) : new BoardPanel(b, panelTypes[0], 0);
				fallOrder.Add(b);
			}
		}
		// cells furthest along the gravity first, so a column moves down in one step
		fallOrder.Sort((a, b) => (b.arrayRef[0] * gx + b.arrayRef[1] * gy).CompareTo(a.arrayRef[0] * gx + a.arrayRef[1] * gy));
		// not through layout(): a cell may have a wall on its right and one above
		foreach (string entry in (wallLayout ?? "").Split(';')) {
			string[] w = entry.Trim().Split(',');
			if (w.Length < 3)
				continue;
			int x = int.Parse(w[0]), y = int.Parse(w[1]);
			bool h = w[2] == "h";
			SubBoardPanel sp = new SubBoardPanel();
			sp.spt = h ? SubPanelType.Horizontal : SubPanelType.Vertical;
			sp.masters[0] = cells[x, y];
			sp.masters[1] = inside(x + (h ? 0 : 1), y + (h ? 1 : 0)) ? cells[x + (h ? 0 : 1), y + (h ? 1 : 0)] : null;
			subPanels.Add(sp);
			sp.setType(subPanelManager.GetComponent<WallSubPanel>(), 1);
		}
		foreach (string[] p in pieceAt.Values) {
			Board b = cells[int.Parse(p[0]), int.Parse(p[1])];
			new GamePiece(b, pieceTypes[int.Parse(p[2])], int.Parse(p[3]));
		}
		foreach (Board b in fallOrder)
			if (b.piece == null && fillable(b))
				spawnPiece(b, true);
		settled = matchesChecked = true;
	}

	/// <summary>"a,b,c;a,b,c" keyed by x * 1000 + y.</summary>
	static Dictionary<int, string[]> layout(string text) {
		Dictionary<int, string[]> d = new Dictionary<int, string[]>();
		foreach (string entry in (text ?? "").Split(';')) {
			string[] f = entry.Trim().Split(',');
			if (f.Length >= 3)
				d[int.Parse(f[0]) * 1000 + int.Parse(f[1])] = f;
		}
		return d;
	}

	/// <summary>A new piece at b: the first kind after pieceTypes[0] whose chanceToSpawnThis takes it, else an
	/// ordinary piece (at the start of a colour that makes no line).</summary>
	GamePiece spawnPiece(Board b, bool atStart) {
		int x = b.arrayRef[0], y = b.arrayRef[1];
		PieceDefinition pd = null;
		for (int i = 1; i < pieceTypes.Length && pd == null; i++)
			if (pieceTypes[i] != null)
				pd = pieceTypes[i].chanceToSpawnThis(x, y);
		if (pd != null)
			return new GamePiece(b, pd, pd.skinToUseDuringSpawn(x, y));
		pd = pieceTypes[0];
		int slot = pd.skinToUseDuringSpawn(x, y);
		for (int tries = 0; atStart && tries < 20 && wouldMatch(b, slot); tries++)
			slot = pd.skinToUseDuringSpawn(x, y);
		return new GamePiece(b, pd, slot);
	}

	bool wouldMatch(Board b, int slot) {
		for (int d = 0; d < 2; d++) {
			int run = 1;
			for (int s = -1; s <= 1; s += 2)
				for (int i = 1; i < 3; i++) {
					int nx = b.arrayRef[0] + (d == 0 ? i * s : 0), ny = b.arrayRef[1] + (d == 1 ? i * s : 0);
					if (!inside(nx, ny) || !matchable(cells[nx, ny]) || cells[nx, ny].piece.slotNum != slot)
						break;
					run++;
				}
			if (run >= 3)
				return true;
		}
		return false;
	}

	public void StartGame() {
		ensureBoard();
		if (!started) {
			started = true;
			foreach (Board b in cells)
				b.panel.pnd.onGameStart(b);
			foreach (SubBoardPanel sp in subPanels)
				if (sp.spnd != null)
					sp.spnd.onGameStart(sp);
		}
		gameState = GameState.GameActive;
		canMove = true;
	}

	// ---------- the frame clock ----------

	void Update() {
		if (cells == null)
			return;
		float dt = Time.deltaTime;
		clock += dt;
		for (int i = moving.Count - 1; i >= 0; i--)
			if (moving[i].step(dt))
				moving.RemoveAt(i);
		if (busy > 0 || moving.Count > 0 || clock < waitUntil)
			return;
		if (gravityStep()) {
			settled = false;
			return;
		}
		if (!settled) {
			settled = true;
			waitUntil = clock + matchCheckSpeed;
			return;
		}
		if (!matchesChecked) {
			matchesChecked = true;
			foreach (Board b in cells)
				if (b.isFilled)
					b.pd.checkPattern(b.arrayRef[0], b.arrayRef[1]);
			if (lines.Count > 0) {
				resolveMatches();
				return;
			}
		}
		if (!checkedPossibleMove) {
			if (!isCheckingPossibleMoves && !hasPossibleMove() && shuffle())
				return;
			checkedPossibleMove = true;
			cascade = 0;
		}
	}

	/// <summary>The board will be looked at again: matches, then a possible move.</summary>
	public void notifyBoardHasChanged() {
		matchesChecked = false;
		checkedPossibleMove = false;
		settled = false;
	}

	bool still() {
		return busy == 0 && moving.Count == 0 && settled && matchesChecked;
	}

	// ---------- gravity and refill ----------

	/// <summary>Moves every piece that can fall one cell and brings new pieces in at the edge; true if any moved.</summary>
	bool gravityStep() {
		bool any = false;
		foreach (Board c in fallOrder) {
			if (c.piece != null || !fillable(c))
				continue;
			Board src;
			if (sourceOf(c, out src)) {
				GamePiece gp = spawnPiece(c, false);
				if (newPieceMethod == NewPieceMethod.FallByGravity) {
					gp.thisPiece.transform.localPosition = c.localPos - new Vector3(gx, gy, 0) * size;
					startMove(gp, gravityDropSpeed);
				}
				any = true;
			} else if (src != null) {
				src.piece.master = c;
				c.piece = src.piece;
				src.piece = null;
				startMove(c.piece, gravityDropSpeed);
				any = true;
			}
		}
		return any;
	}

	/// <summary>Where empty cell c is filled from: true for the edge (a new piece); else src is a resting piece
	/// straight above it or, when that way is blocked, one beside it to steal diagonally (null: wait).</summary>
	bool sourceOf(Board c, out Board src) {
		src = null;
		Board prev = c;
		int x = c.arrayRef[0] - gx, y = c.arrayRef[1] - gy;
		while (true) {
			if (!inside(x, y))
				return true;
			Board u = cells[x, y];
			if (!wallAllows(prev, u, 0))
				break;
			BoardPanel p = u.panel;
			if (p.pnd.isFillable(p)) {
				if (u.piece == null || u.isFalling)
					return false;
				if (!p.pnd.allowsGravity(p))
					break;
				src = u;
				return false;
			}
			if (p.pnd.isSolid(p) || !p.pnd.allowsGravity(p))
				break;
			prev = u;
			x -= gx;
			y -= gy;
		}
		for (int s = -1; s <= 1; s += 2) {
			int dx = c.arrayRef[0] - gx + s * System.Math.Abs(gy), dy = c.arrayRef[1] - gy + s * System.Math.Abs(gx);
			if (!inside(dx, dy))
				continue;
			Board d = cells[dx, dy], below = cells[dx + gx, dy + gy];
			BoardPanel p = d.panel;
			if (d.isFilled && !d.isFalling && p.pnd.allowsGravity(p) && p.pnd.isStealable(p) && !(below.piece == null && fillable(below))) {
				src = d;
				return false;
			}
		}
		return false;
	}

	void startMove(GamePiece gp, float duration) {
		gp.moveTo(gp.master.localPos, duration);
		gp.master.isFalling = true;
		if (!moving.Contains(gp))
			moving.Add(gp);
	}

	void swapPieces(Board a, Board b, float duration) {
		GamePiece pa = a.piece, pb = b.piece;
		a.piece = pb;
		b.piece = pa;
		if (pa != null) {
			pa.master = b;
			startMove(pa, duration);
		}
		if (pb != null) {
			pb.master = a;
			startMove(pb, duration);
		}
	}

	/// <summary>Moves the piece at from to the cell to, the piece there going the other way (climbing monster).</summary>
	public void ForceDraggedFromHere(int[] from, int[] to) {
		Board a = board[from[0], from[1]], b = board[to[0], to[1]];
		if (!fillable(b))
			return;
		swapPieces(a, b, gameUpdateSpeed);
		notifyBoardHasChanged();
	}

	// ---------- cells ----------

	public bool inside(int x, int y) {
		return x >= 0 && y >= 0 && x < boardWidth && y < boardHeight;
	}
	bool fillable(Board b) {
		return b.panel.pnd.isFillable(b.panel);
	}
	bool matchable(Board b) {
		return b.isFilled && !b.isFalling && b.pd.isMatchable && b.panel.pnd.isMatchable(b.panel);
	}
	bool switchable(Board b) {
		return b.isFilled && b.panel.pnd.isSwitchable(b.panel);
	}
	/// <summary>Whether a wall between neighbours a and b lets through gravity (0), matches (1) or swaps (2).</summary>
	bool wallAllows(Board a, Board b, int what) {
		foreach (SubBoardPanel s in subPanels)
			if ((s.masters[0] == a && s.masters[1] == b) || (s.masters[0] == b && s.masters[1] == a))
				return what == 0 ? s.allowsGravity() : what == 1 ? s.isMatchable() : s.isSwitchable();
		return true;
	}

	public List<Board> allCells() {
		List<Board> l = new List<Board>();
		if (cells != null)
			foreach (Board b in cells)
				l.Add(b);
		return l;
	}
	/// <summary>Rows y-rows..y+rows (none when rows is -1) and columns x-cols..x+cols.</summary>
	public List<Board> cross(int x, int y, int rows, int cols) {
		List<Board> l = new List<Board>();
		foreach (Board b in cells)
			if ((rows >= 0 && System.Math.Abs(b.arrayRef[1] - y) <= rows) || (cols >= 0 && System.Math.Abs(b.arrayRef[0] - x) <= cols))
				l.Add(b);
		return l;
	}
	/// <summary>The square of cells within radius of x,y.</summary>
	public List<Board> area(int x, int y, int radius) {
		List<Board> l = new List<Board>();
		foreach (Board b in cells)
			if (System.Math.Abs(b.arrayRef[0] - x) <= radius && System.Math.Abs(b.arrayRef[1] - y) <= radius)
				l.Add(b);
		return l;
	}
	/// <summary>Cells holding a matchable piece of that colour.</summary>
	public List<Board> colourCells(int slot) {
		List<Board> l = new List<Board>();
		foreach (Board b in cells)
			if (b.isFilled && b.pd.isMatchable && b.piece.slotNum == slot)
				l.Add(b);
		return l;
	}
	public int commonColour() {
		int[] n = new int[32];
		foreach (Board b in cells)
			if (b.isFilled && b.pd.isMatchable && b.piece.slotNum >= 0 && b.piece.slotNum < n.Length)
				n[b.piece.slotNum]++;
		int best = 0;
		for (int i = 1; i < n.Length; i++)
			if (n[i] > n[best])
				best = i;
		return best;
	}

	// ---------- matching ----------

	/// <summary>The matchable pieces of x,y's colour in an unbroken line through it along dx,dy (empty when x,y
	/// cannot match).</summary>
	public List<Board> linkedCubes(int x, int y, int dx, int dy) {
		List<Board> l = new List<Board>();
		Board c = board[x, y];
		if (!matchable(c))
			return l;
		l.Add(c);
		for (int s = -1; s <= 1; s += 2) {
			Board prev = c;
			for (int i = 1; inside(x + dx * i * s, y + dy * i * s); i++) {
				Board n = cells[x + dx * i * s, y + dy * i * s];
				if (!matchable(n) || n.piece.slotNum != c.piece.slotNum || !wallAllows(prev, n, 1))
					break;
				if (s < 0)
					l.Insert(0, n);
				else
					l.Add(n);
				prev = n;
			}
		}
		return l;
	}

	/// <summary>A line found by matchConditions; it is cleared when the board is next still.</summary>
	public void addMatch(List<Board> line) {
		foreach (List<Board> l in lines)
			if (l[0] == line[0] && l.Count == line.Count && l[l.Count - 1] == line[line.Count - 1])
				return;
		lines.Add(new List<Board>(line));
	}

	bool matchAt(Board b) {
		return linkedCubes(b.arrayRef[0], b.arrayRef[1], 1, 0).Count >= 3 || linkedCubes(b.arrayRef[0], b.arrayRef[1], 0, 1).Count >= 3;
	}

	/// <summary>Joins the lines found into groups; each group is destroyed, and makes a special where the move was
	/// made (else its first cell): five in a line a SpecialFive, a row and a column an L/T bomb, four a line piece.</summary>
	void resolveMatches() {
		List<Match> groups = new List<Match>();
		foreach (List<Board> line in lines) {
			line.RemoveAll(b => !matchable(b));
			if (line.Count < 3)
				continue;
			Match m = new Match();
			m.cells.AddRange(line);
			if (line[0].arrayRef[1] == line[1].arrayRef[1])
				m.longestX = line.Count;
			else
				m.longestY = line.Count;
			for (int i = groups.Count - 1; i >= 0; i--) {
				if (!groups[i].cells.Exists(b => m.cells.Contains(b)))
					continue;
				foreach (Board b in groups[i].cells)
					if (!m.cells.Contains(b))
						m.cells.Add(b);
				m.longestX = System.Math.Max(m.longestX, groups[i].longestX);
				m.longestY = System.Math.Max(m.longestY, groups[i].longestY);
				groups.RemoveAt(i);
			}
			groups.Add(m);
		}
		lines.Clear();
		if (groups.Count == 0)
			return;
		cascade++;
		if (cascade > 1)
			gum.StartCoroutine(gum.displayCombo(cascade));
		List<Board> all = new List<Board>();
		List<Board> at = new List<Board>();
		List<PieceDefinition> kinds = new List<PieceDefinition>();
		List<int> colours = new List<int>();
		foreach (Match m in groups) {
			all.AddRange(m.cells);
			Board spot = m.cells[0];
			foreach (Board b in lastSwap)
				if (m.cells.Contains(b))
					spot = b;
			PieceDefinition kind = null;
			if (System.Math.Max(m.longestX, m.longestY) >= 5)
				kind = pieceManager.GetComponent<SpecialFive>();
			else if (m.longestX >= 3 && m.longestY >= 3)
				kind = pieceManager.GetComponent<BombPiece>();
			else if (m.longestX == 4)
				kind = pieceManager.GetComponent<HorizontalPiece>();
			else if (m.longestY == 4)
				kind = pieceManager.GetComponent<VerticalPiece>();
			if (kind != null) {
				at.Add(spot);
				kinds.Add(kind);
				colours.Add(spot.piece.slotNum);
			}
		}
		lastSwap = new Board[0];
		destroyCells(all, -1);
		for (int i = 0; i < at.Count; i++)
			if (at[i].piece == null && fillable(at[i]))
				new GamePiece(at[i], kinds[i], colours[i]);
	}

	// ---------- destroying ----------

	/// <summary>Destroys the pieces on these cells: powers fire (adding cells), each piece scores (points for the
	/// first cell when not -1, else scorePerCube times the cascade) and counts in matchCount, its panel is hit and
	/// the cells beside it take splash damage. The panel of a cell without a piece is hit; pieces that cannot be
	/// destroyed take splash damage.</summary>
	public void destroyCells(List<Board> targets, int points) {
		// a power fired inside the loop below only adds its cells to the running batch
		bool outer = batch == null;
		if (outer)
			batch = new List<Board>();
		foreach (Board b in targets)
			if (b != null && !batch.Contains(b))
				batch.Add(b);
		if (!outer)
			return;
		try {
			List<Board> splashed = new List<Board>();
			for (int i = 0; i < batch.Count; i++) {
				Board b = batch[i];
				GamePiece gp = b.piece;
				if (gp == null || gp.pd == null) {
					b.panel.hit(null);
					continue;
				}
				if (!gp.pd.isDestructible || !b.panel.pnd.isDestructible(b.panel)) {
					b.splashFrom(b);
					continue;
				}
				for (int d = 0; d < 4; d++) {
					int nx = b.arrayRef[0] + (d == 0 ? 1 : d == 1 ? -1 : 0), ny = b.arrayRef[1] + (d == 2 ? 1 : d == 3 ? -1 : 0);
					if (inside(nx, ny) && !batch.Contains(cells[nx, ny]) && !splashed.Contains(cells[nx, ny])) {
						splashed.Add(cells[nx, ny]);
						cells[nx, ny].splashFrom(b);
					}
				}
				PieceDefinition pd = gp.pd;
				if (!gp.powerUsed) {
					gp.powerUsed = true;
					pd.performPower(b.arrayRef);
				}
				score += i == 0 && points >= 0 ? points : pd.scorePerCube * System.Math.Max(1, cascade);
				if (pd.isMatchable && gp.slotNum >= 0 && gp.slotNum < matchCount.Length)
					matchCount[gp.slotNum]++;
				pd.onPieceDestroyed(gp, 0f);
				playPieceEffect(b.arrayRef[0], b.arrayRef[1]);
				if (gp.pd != null)
					gp.removePiece();
				b.panel.hit(null);
			}
		} finally {
			batch = null;
		}
		gum.updateScoreLable(score);
		notifyBoardHasChanged();
		waitUntil = clock + gravityDelayTime;
	}

	/// <summary>Booster: destroys the cell's piece after delay, scoring it score.</summary>
	public void destroyInTime(Board board, float delay, int score) {
		StartCoroutine(destroyLater(board, delay, 0, score));
	}
	/// <summary>Booster sweep: as destroyInTime, and the board waits for the whole sweep (totalTime) before falling.</summary>
	public void destroyInTimeHorizontal(Board board, float totalTime, float delay, int score) {
		StartCoroutine(destroyLater(board, delay, totalTime - delay, score));
	}
	IEnumerator destroyLater(Board b, float delay, float hold, int points) {
		busy++;
		if (delay > 0)
			yield return new WaitForSeconds(delay);
		destroyCells(new List<Board> { b }, points);
		if (hold > 0)
			yield return new WaitForSeconds(hold);
		busy--;
	}

	/// <summary>A special was used: counts down its collect goal (10 line, 11 bomb, 12 SpecialFive).</summary>
	public void specialUsed(int type, int[] at) {
		WinningConditions wc = JMFUtils.wc;
		int left = type == 10 ? wc.SpecialHVNeed : type == 11 ? wc.SpecialBoomNeed : wc.SpecialRainbowNeed;
		if (left <= 0)
			return;
		if (type == 10)
			wc.SpecialHVNeed--;
		else if (type == 11)
			wc.SpecialBoomNeed--;
		else
			wc.SpecialRainbowNeed--;
		if (type == 10 ? wc.isCollectSpecialHV : type == 11 ? wc.isCollectSpecialBoom : wc.isCollectSpecialRainbow) {
			gum.typeCurrentCount++;
			PieceFlyup(type, cells[at[0], at[1]].position);
		}
	}

	/// <summary>Two of line pieces and bombs swapped together: line+line clears a row and a column, line+bomb
	/// three of each, bomb+bomb a 5 x 5 square, around posB.</summary>
	public bool comboSpecials(int[] posA, int[] posB, bool execute, GamePiece a, GamePiece b) {
		if (!(b.pd is HorizontalPiece || b.pd is VerticalPiece || b.pd is BombPiece))
			return false;
		if (!execute)
			return true;
		a.powerUsed = b.powerUsed = true;
		bool bombA = a.pd is BombPiece, bombB = b.pd is BombPiece;
		specialUsed(bombA ? 11 : 10, posA);
		specialUsed(bombB ? 11 : 10, posB);
		List<Board> hit = new List<Board> { a.master, b.master };
		hit.AddRange(bombA && bombB ? area(posB[0], posB[1], 2) : cross(posB[0], posB[1], bombA || bombB ? 1 : 0, bombA || bombB ? 1 : 0));
		destroyCells(hit, -1);
		return true;
	}

	// ---------- the player's move ----------

	/// <summary>A tap on cell x,y: selects it, or swaps it with the selected neighbour.</summary>
	public void onPanelClick(int x, int y) {
		if (gameState != GameState.GameActive || !canMove || !still())
			return;
		Board b = board[x, y], a = selected;
		selected = null;
		if (a != null && a != b && System.Math.Abs(a.arrayRef[0] - x) + System.Math.Abs(a.arrayRef[1] - y) == 1 && switchable(a) && switchable(b) && wallAllows(a, b, 2)) {
			bool guided;
			if (guideAllows(a, b, out guided))
				StartCoroutine(swapRoutine(a, b, guided));
			return;
		}
		if (a != b && switchable(b))
			selected = b;
	}

	/// <summary>While a tutorial step names a swap, only that swap is taken.</summary>
	bool guideAllows(Board a, Board b, out bool guided) {
		guided = false;
		int l = Guidedata.current_level, s = Guidedata.current_guide_level;
		int[,,,] ex = GuideTypeData.guidegamelnewplay_exchangepoint;
		if (!Guidedata.guide_state || l <= Guidedata.guide_and_level || l < 0 || l >= ex.GetLength(0) || s < 0 || s >= ex.GetLength(1)
			|| ex[l, s, 0, 0] < 0 || ex[l, s, 0, 1] < 0 || ex[l, s, 1, 0] < 0 || ex[l, s, 1, 1] < 0)
			return true;
		if (Guidedata.guide_state_waiting)
			return false;
		guided = (isAt(a, ex, l, s, 0) && isAt(b, ex, l, s, 1)) || (isAt(a, ex, l, s, 1) && isAt(b, ex, l, s, 0));
		return guided;
	}
	static bool isAt(Board b, int[,,,] ex, int l, int s, int k) {
		return b.arrayRef[0] == ex[l, s, k, 0] && b.arrayRef[1] == ex[l, s, k, 1];
	}

	IEnumerator swapRoutine(Board a, Board b, bool guided) {
		busy++;
		swapPieces(a, b, gameUpdateSpeed);
		while (a.isFalling || b.isFalling)
			yield return null;
		GamePiece moved = b.piece, other = a.piece;
		bool power = moved.pd.powerMatched(b.arrayRef, a.arrayRef, false, moved, other) || other.pd.powerMatched(a.arrayRef, b.arrayRef, false, other, moved);
		if (!power && !matchAt(a) && !matchAt(b)) {
			swapPieces(a, b, gameUpdateSpeed);
			while (a.isFalling || b.isFalling)
				yield return null;
			busy--;
			yield break;
		}
		playerMoved(a, b, guided);
		if (power && !moved.pd.powerMatched(b.arrayRef, a.arrayRef, true, moved, other))
			other.pd.powerMatched(a.arrayRef, b.arrayRef, true, other, moved);
		busy--;
	}

	/// <summary>A move was made: counts it, runs the onPlayerMove hooks and the level's per-move rules (and the
	/// bear's attack countdown).</summary>
	void playerMoved(Board a, Board b, bool guided) {
		WinningConditions wc = JMFUtils.wc;
		moves++;
		cascade = 0;
		lastSwap = new Board[] { a, b };
		gum.updateMovedLable(wc.allowedMoves - moves);
		if (guided)
			Guidedata.guide_state_wait = true;
		foreach (Board c in allCells()) {
			if (c.isFilled)
				c.pd.onPlayerMove(c);
			c.panel.pnd.onPlayerMove(c.panel);
		}
		foreach (SubBoardPanel sp in subPanels)
			if (sp.spnd != null)
				sp.spnd.onPlayerMove(sp);
		if (wc.chocolatePanelList.Count > 0)
			wc.StartCoroutine(wc.SpawChocolate());
		if (wc.flowerpotList.Count > 0)
			wc.StartCoroutine(wc.FlowerGroupUp());
		if (wc.randomMosnsterList.Count > 0)
			wc.StartCoroutine(wc.RaomdMonsterMove());
		if (wc.PopList.Count > 0)
			wc.StartCoroutine(wc.changePopStatus());
		if (wc.isAttackBearGame && wc.isHaveAttackCount)
			gum.countdonwAttack();
		notifyBoardHasChanged();
	}

	// ---------- possible moves and shuffling ----------

	/// <summary>Whether some swap of neighbours makes a line or sets off a power.</summary>
	public bool hasPossibleMove() {
		foreach (Board a in board) {
			for (int d = 0; d < 2; d++) {
				int x = a.arrayRef[0] + 1 - d, y = a.arrayRef[1] + d;
				if (!inside(x, y))
					continue;
				Board b = cells[x, y];
				if (!switchable(a) || !switchable(b) || !wallAllows(a, b, 2))
					continue;
				if (a.pd.powerMatched(a.arrayRef, b.arrayRef, false, a.piece, b.piece) || b.pd.powerMatched(b.arrayRef, a.arrayRef, false, b.piece, a.piece))
					return true;
				GamePiece pa = a.piece;
				a.piece = b.piece;
				b.piece = pa;
				bool m = matchAt(a) || matchAt(b);
				b.piece = a.piece;
				a.piece = pa;
				if (m)
					return true;
			}
		}
		return false;
	}

	bool anyMatch() {
		foreach (Board b in cells)
			if (matchAt(b))
				return true;
		return false;
	}

	/// <summary>Rearranges the coloured pieces on switchable cells into a board with a move and no line (new
	/// colours when rearranging cannot do it), then moves them there.</summary>
	bool shuffle() {
		List<Board> spots = new List<Board>();
		List<GamePiece> pieces = new List<GamePiece>();
		foreach (Board b in cells)
			if (switchable(b) && b.pd.isMatchable) {
				spots.Add(b);
				pieces.Add(b.piece);
			}
		if (spots.Count < 3)
			return false;
		List<GamePiece> recoloured = new List<GamePiece>();
		for (int tries = 0; tries < 100; tries++) {
			foreach (Board b in spots)
				b.piece = null;
			List<GamePiece> pool = new List<GamePiece>(pieces);
			foreach (Board b in spots) {
				int k = Random.Range(0, pool.Count), j = 0;
				while (j < pool.Count - 1 && wouldMatch(b, pool[(k + j) % pool.Count].slotNum))
					j++;
				GamePiece gp = pool[(k + j) % pool.Count];
				pool.Remove(gp);
				if (tries >= 50 && gp.pd is NormalPiece)
					for (int c = 0; c < 10 && wouldMatch(b, gp.slotNum); c++) {
						gp.slotNum = Random.Range(0, NumOfActiveType);
						recoloured.Add(gp);
					}
				b.piece = gp;
				gp.master = b;
			}
			if (!anyMatch() && hasPossibleMove())
				break;
		}
		foreach (Board b in spots) {
			if (recoloured.Contains(b.piece))
				b.piece.resetMe(b.pd, b.piece.slotNum);
			startMove(b.piece, gameUpdateSpeed);
		}
		notifyBoardHasChanged();
		return true;
	}

	/// <summary>Reshuffle booster.</summary>
	public void property_refreash() {
		if (resetBoardAnimation != null)
			resetBoardAnimation.showAnimation();
		shuffle();
	}

	// ---------- effects ----------

	public void playPieceEffect(int x, int y) {
		if (animScript != null)
			animScript.show("PieceEffect", board[x, y].localPos);
	}

	/// <summary>A collected goal object flies from position to its slot on the top bar (goal type as
	/// GameUIManager.typeList; slotNum picks the colour or kind for types 1, 3 and 6); when it lands the goal counts
	/// there are shown again. Each goal colour piece (type 1) fills the star bar, past the goal too (the bar is 120% of it).</summary>
	public void PieceFlyup(int type, Vector3 position, int slotNum = -1, float delay = 0) {
		StartCoroutine(flyup(type, position, slotNum, delay));
	}
	IEnumerator flyup(int type, Vector3 position, int slotNum, float delay) {
		WinningConditions wc = JMFUtils.wc;
		if (type == 1 && slotNum >= 0 && slotNum < wc.numToGet.Length)
			gum.typeCurrentCount++;
		if (delay > 0)
			yield return new WaitForSeconds(delay);
		UISprite icon = goalIcon(type, slotNum);
		GameObject slot = icon != null ? gum.getSlotUIPostion(icon.spriteName) : null;
		if (slot != null) {
			GameObject g = new GameObject("Flyup " + icon.spriteName);
			g.transform.parent = slot.transform.parent;
			g.AddComponent<UISprite>().spriteName = icon.spriteName;
			// the board point through the game camera to the screen, then into the UI camera's world
			Vector3 from = position;
			if (Camera.main != null && UICamera.currentCamera != null) {
				from = Camera.main.WorldToScreenPoint(position);
				from.z = 0;
				from = UICamera.currentCamera.ScreenToWorldPoint(from);
			}
			for (float t = 0; t < 0.5f; t += Time.deltaTime) {
				g.transform.position = Vector3.Lerp(from, slot.transform.position, t / 0.5f);
				yield return null;
			}
			Destroy(g);
		}
		// In a bear level each colour piece collected hits the bear.
		if (type == 1 && wc.isAttackBearGame)
			gum.makeBearAnimationHit();
		wc.UpdateUICountLabel();
		gum.updateScoreLable(score);
	}
	/// <summary>The top bar's icon of a goal type.</summary>
	UISprite goalIcon(int type, int slotNum) {
		UISprite[] kinds = type == 1 ? gum.normalpiece_skin : type == 3 ? gum.Treasure_skin : type == 6 ? gum.upMonster_skin : null;
		if (kinds != null)
			return slotNum >= 0 && slotNum < kinds.Length ? kinds[slotNum] : null;
		UISprite[] one = { gum.randomMonster_skin, null, gum.shade_skin, gum.boss_skin, null, gum.lollipop_skin, gum.Christmastree_skin,
			gum.colorJelly_skin, gum.specialHV_skin, gum.specialBoom_skin, gum.specialRainbow_skin };
		return type >= 2 && type <= 12 ? one[type - 2] : null;
	}
}
