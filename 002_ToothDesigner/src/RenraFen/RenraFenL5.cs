/*
 * Builds the L5 tooth profile and the tool path that cuts it. GenToothPoints derives the profile
 * points BodyN and the tool-centre points BodyC from the shape parameters, and it must run first
 * because every other method reads those points. GenToothShape draws three neighbouring teeth for
 * each pass. GenToolTrajectory draws one of seven cut sequences, chosen by Metoda.
 * Gen_CncToolTrajectory passes the same sequence to Gen_ZXLineG0/Gen_ZXLineG1, starting from the
 * ToolTrajectoryStart that GenToolTrajectory left behind.
 */
using System;
using System.Windows.Forms;
using Geometry2D;

namespace RenraFen
{
//========================================

public class RenraFenL5 : RenraFen
{
	#region Constants

	/// <summary>
	/// Values of (Int32)Metoda that pick the cut sequence. Metoda is a Double, so the cast
	/// truncates (2.7 gives 2, C_CeloTyl), and any value outside 0–6 matches no case and adds no
	/// path.
	/// </summary>
	const Int32	C_JenTyl=0;
	const Int32	C_JenTylZpetne=1;
	const Int32	C_CeloTyl=2;
	const Int32	C_CeloTylZpetne=3;
	const Int32	C_TylCelo=4;
	const Int32	C_TylZpetneCelo=5;
	const Int32	C_JenCelo=6;
	
	/// <summary>
	/// Retract distance: BodyC[2] and BodyC[3] lie this far along +X from the face tool points, and
	/// BodyC[4] and BodyC[7] lie this far along +Y from the back tool points; the paths reach them
	/// only with fast moves.
	/// </summary>
	const Double C_ODSKOK = 0.3;

	#endregion
	//===========================================
	#region Constructors

	public RenraFenL5()
	{
		Shape = ToothShapes.Mivatix_L5;
		Name = "Tooth L5";
		ToolNum = 9;
		SetDefaultShape();
	}

	/// <summary>
	/// ActMachine is assigned before SetDefaultShape, so the machine is already set when the
	/// defaults are applied.
	/// </summary>
	public RenraFenL5(ToothDesigner.Machine m)
	{
		Shape = ToothShapes.Mivatix_L5;
		Name = "Tooth L5";
		ToolNum = 9;
		ActMachine = m;
		SetDefaultShape();
	}
	#endregion
	//===========================================

	public override ToothDesigner.Machine ActMachine
	{
		get { return actMachine; }
		set	{ actMachine = value; }
	}
	#region Constructors

	/// <summary>
	/// The defaults leave Radius1, Radius2, Radius3 and DelkaDna at zero, so GenToothPoints derives
	/// Radius2 from the depth and sets Radius3 to 2.5 × Roztec (25 here).
	/// </summary>
	public override void SetDefaultShape()
	{
	    Roztec = 10;

		ParEn[0] = true;
		Hloubka = 4.0;
		ParEn[2] = true;
		UhelCela = 10.0;
		ParEn[3] = true;
		DelkaCela = 2.0;
		Radius1 = 0.0;
		DelkaDna = 0.0;
		Radius2 = 0.0;
		Radius3 = 0.0;
		ParEn[8] = true;
		DelkaTylu = 2.0;
		ParEn[9] = true;
		UhelTylu = 10.0;
		ParEn[10] = true;
		// Metoda 0 selects C_JenTyl.
		Metoda = 0.0;
		ParEn[14] = false;
		ParEn[21] = false;
	}
	#endregion
	//--------------------------
	public override void Magnify(Double k)
	{
		// Only lengths are scaled; the angles stay. Radius2 is refitted from the scaled Hloubka in
		// GenToothPoints whenever Radius1 is zero or below the fitted value.
		Roztec *= k;
		Hloubka *= k;
		DelkaCela *= k;
		DelkaTylu *= k;

		Update();
	}
	//==========================================
	#region Protected Methods


	protected override void GenToothPoints()
	{
		Double fi, psi, ct, ca, sa;

		// fi is the face-line direction from +X, so UhelCela 10° gives 80° (1.396 rad). psi is the
		// back-line direction, 10° (0.175 rad) by default, and ct = cos fi = 0.174.
		fi = Math.PI * (90.0 - UhelCela) / 180.0;
		psi = Math.PI * UhelTylu / 180.0;
		ct = Math.Cos(fi);

		// Both guards write back into the parameters: a non-positive DelkaTylu becomes 2, and a
		// DelkaCela not shorter than Hloubka becomes 20 % of it, which keeps point 2 above the
		// bottom.
		if (DelkaTylu <= 0.0) DelkaTylu = 2.0;
		if (DelkaCela >= Hloubka) DelkaCela = 0.2 * Hloubka;

		// Point 1 is the tooth origin. Point 0 lies Najezd out along the face, and point 2 lies
		// DelkaCela down it (direction fi + π); with the defaults, BodyN[2] = (2·cos260°,
		// 2·sin260°) = (−0.347, −1.970).
		BodyN[1].X = 0;	BodyN[1].Y = 0;
		BodyN[0] = Point2D.Move(BodyN[1], fi, Najezd);

		BodyN[2] = Point2D.Move(BodyN[1], fi + Math.PI, DelkaCela);

		// Point 8 is one Roztec along X. Point 7 lies DelkaTylu back down the back line from it,
		// (10 − 1.970, −0.347) = (8.030, −0.347) by default, and point 9 lies Najezd beyond it.
		BodyN[8].X = Roztec;	BodyN[8].Y = 0;
		BodyN[9] = Point2D.Move(BodyN[8], psi, Najezd); ;
		BodyN[7] = Point2D.Move(BodyN[8], psi, -DelkaTylu);

		Double r;
		// Radius of a circle through point 2 whose lowest point sits at −Hloubka: (4 − 1.970) / (1
		// + 0.174) = 1.730 for the defaults.
		r = (Hloubka + BodyN[2].Y) / (1 + ct);
		#region Radius2, Radius3

		// A Radius1 of at least r replaces the fitted value. r then holds whichever radius was
		// chosen, so the centre below is built from it.
		if ((Radius1 < r) || (Radius1 <= 0.0))
			Radius2 = r;
		else
			Radius2 = Radius1;
	
		r = Radius2;
		if (Radius3 <= 0.0)
			Radius3 = 2.5 * Roztec;
		#endregion

		// Centre1 sits r above −Hloubka and r away from point 2; this needs r ≥ |ya|, or Math.Sqrt
		// returns NaN. Defaults: ya = −4 + 1.730 + 1.970 = −0.300, X = √(2.993 − 0.090) − 0.347 =
		// 1.357.
		Double xa, ya;
		xa = BodyN[2].X;
		ya = -Hloubka + r - BodyN[2].Y;

		center1 = new Point2D(0, 0);
		center1.X = Math.Sqrt(r * r - ya * ya) + xa;
		center1.Y = -Hloubka + r;

		// Both bottom arcs share one centre. Point 3 is the lowest point of the Radius2 circle,
		// (1.357, −4.0) by default, and point 4 repeats it. The angle ca from Gen_UhelTecnyR3
		// places point 5 on that circle and point 6 on the Radius3C circle around center3.
		center2 = center1;
		ca = Gen_UhelTecnyR3(BodyN[7]);
		BodyN[3] = Point2D.Move(center1, -Math.PI / 2, Radius2);
		BodyN[4] = BodyN[3];
		BodyN[5] = Point2D.Move(center2, ca - Math.PI / 2, Radius2);
 		BodyN[6] = Point2D.Move(center3, ca + Math.PI / 2, Radius3C);
	
		// Tool-centre points are the profile points moved PolomerBrusu sideways: the face points
		// along fi − π/2 and the back points along psi + π/2.
		BodyC[0] = Point2D.Move(BodyN[0], fi - Math.PI / 2, PolomerBrusu);
		BodyC[1] = Point2D.Move(BodyN[2], fi - Math.PI / 2, PolomerBrusu);

		BodyC[5] = Point2D.Move(BodyN[7], psi + Math.PI / 2, PolomerBrusu);
		BodyC[6] = Point2D.Move(BodyN[9], psi + Math.PI / 2, PolomerBrusu);
  
		// The back tool points move one Roztec toward −X, onto the back line that ends at point 1,
		// which is the same gap the face points 0–2 use.
		BodyC[5] = Point2D.Move(BodyC[5], 0, -Roztec);
		BodyC[6] = Point2D.Move(BodyC[6], 0, -Roztec);

		// Retract points taken from the tool points, C_ODSKOK away.
		BodyC[2] = Point2D.Move(BodyC[1], 0, C_ODSKOK);
		BodyC[3] = Point2D.Move(BodyC[0], 0, C_ODSKOK);
		BodyC[4] = Point2D.Move(BodyC[5], Math.PI / 2, C_ODSKOK);
		BodyC[7] = Point2D.Move(BodyC[6], Math.PI / 2, C_ODSKOK);
		BodyC[10].X = 0;	BodyC[10].Y = 20;
 
		drawToothDist = Roztec;
	}

	//---------------------------------

	protected override void GenToothShape()
	{
		Double xoff = 0.0, yoff = 0.0;
		Point2D twOff;

		ToothShape.Elements.Clear();

		// Each pass draws teeth m = −1, 0, 1, shifted by m·Roztec. With VisibleCycles false only
		// the first pass is drawn. PocetPrujezdu ≤ 0 leaves the shape empty.
		for (Int32 n = 0; n < PocetPrujezdu; n++)
		{
			for (Int32 m = -1; m < 2; m++)
			{
				twOff = new Point2D(m * Roztec + xoff, yoff);
				ToothShape.AddStart(twOff + BodyN[1], "1");	//	StartPt	StartPt
				ToothShape.AddLine(twOff + BodyN[2], "2");
				ToothShape.AddArc(twOff + BodyN[3], Radius2, 
					XyzDrawingNs.ArcElement.ArcPlane.XY, 
					XyzDrawingNs.ArcElement.ArcDir.CCW, "3");
				// Zero-length line, because point 4 equals point 3.
				ToothShape.AddLine(twOff + BodyN[4], "4");
				ToothShape.AddArc(twOff + BodyN[5], Radius2, 
					XyzDrawingNs.ArcElement.ArcPlane.XY, 
					XyzDrawingNs.ArcElement.ArcDir.CCW, "5");
				ToothShape.AddLine(twOff + BodyN[6], "6");
				ToothShape.AddArc(twOff + BodyN[7], Radius3C, 
					XyzDrawingNs.ArcElement.ArcPlane.XY, 
					XyzDrawingNs.ArcElement.ArcDir.CW, "7");
				ToothShape.AddLine(twOff + BodyN[8], "8");
			}

			if (!VisibleCycles) break;

			xoff -= InkrementZ;
			yoff -= InkrementX;
		}
	}

	//***************************************   Trajectoria 0  *****************************

	void GenToolTrajectory_JenTyl(Point2D off)
	{
		// Draws one pass. The AddLine segments are the ones the CNC counterpart sends to
		// Gen_ZXLineG1, and the AddFastLine segments go to Gen_ZXLineG0. The start is stored
		// without the pass offset and the end with it, so after several passes the start belongs
		// to the first pass and the end to the last.
		ToolTrajectoryStart = new Point2D(BodyC[4]);

		ToolTrajectory.AddStart(off + BodyC[4], "4C");
		ToolTrajectory.AddFastLine(off + BodyC[5], "5C");
		ToolTrajectory.AddLine(off + BodyC[6], "6C");
		ToolTrajectory.AddFastLine(off + BodyC[7], "7C");
		ToolTrajectory.AddFastLine(off + BodyC[4], "4C");

		ToolTrajectoryEnd = off + BodyC[7];
	}
   
	//----------------------
	void	Gen_CncToolTrajectory_JenTyl()
	{
		// Needs ToolTrajectoryStart from GenToolTrajectory. The CNC variants read BodyC without
		// pass offsets, so they emit the first pass only.
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG0(BodyC[5]);
		Gen_ZXLineG1(BodyC[6]);
		Gen_ZXLineG0(BodyC[7]);
	}
    
	//***************************************   Trajectoria 1  *****************************
    
	void GenToolTrajectory_JenTylZpetne(Point2D off)
	{
		// Same as C_JenTyl, with the back cut running the other way, from 6 to 5.
		ToolTrajectoryStart = new Point2D(BodyC[7]);

		ToolTrajectory.AddStart(off + BodyC[7], "7C");
		ToolTrajectory.AddFastLine(off + BodyC[6], "6C");
		ToolTrajectory.AddLine(off + BodyC[5], "5C");
		ToolTrajectory.AddFastLine(off + BodyC[4], "4C");
		ToolTrajectory.AddFastLine(off + BodyC[7], "7C");

		ToolTrajectoryEnd = off + BodyC[7];
	}
   
	//------------------------
	void	Gen_CncToolTrajectory_JenTylZpetne()
	{
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG0(BodyC[6]);
		Gen_ZXLineG1(BodyC[5]);
		Gen_ZXLineG0(BodyC[4]);
		Gen_ZXLineG0(BodyC[7]);
	}

	//***************************************   Trajectoria 2  *****************************

	void GenToolTrajectory_CeloTyl(Point2D off)
	{
		// Face cut 0→1, retract through 2 and 3, cross to 7, 4 and 5, then back cut 5→6; the path
		// ends at 6.
		ToolTrajectoryStart = new Point2D(BodyC[0]);

		ToolTrajectory.AddStart(off + BodyC[0], "0C");
		ToolTrajectory.AddLine(off + BodyC[1], "1C");
		ToolTrajectory.AddFastLine(off + BodyC[2], "2C");
		ToolTrajectory.AddFastLine(off + BodyC[3], "3C");
		ToolTrajectory.AddFastLine(off + BodyC[7], "7C");
		ToolTrajectory.AddFastLine(off + BodyC[4], "4C");
		ToolTrajectory.AddFastLine(off + BodyC[5], "5C");
		ToolTrajectory.AddLine(off + BodyC[6], "6C");
		ToolTrajectory.AddFastLine(off + BodyC[0], "0C");

		ToolTrajectoryEnd = off + BodyC[6];
	}
   
	//-------------------------
	void	Gen_CncToolTrajectory_CeloTyl()
	{
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[1]);
		Gen_ZXLineG0(BodyC[2]);
		Gen_ZXLineG0(BodyC[3]);
		Gen_ZXLineG0(BodyC[7]);
		Gen_ZXLineG0(BodyC[4]);
		Gen_ZXLineG0(BodyC[5]);
		Gen_ZXLineG1(BodyC[6]);
	}
    
	//***************************************   Trajectoria 3  *****************************
    
	void GenToolTrajectory_CeloTylZpetne(Point2D off)
	{
		// Same as C_CeloTyl, but the back cut runs 6→5 and the path ends at 7.
		ToolTrajectoryStart = new Point2D(BodyC[0]);

		ToolTrajectory.AddStart(off + BodyC[0], "0C");
		ToolTrajectory.AddLine(off + BodyC[1], "1C");
		ToolTrajectory.AddFastLine(off + BodyC[2], "2C");
		ToolTrajectory.AddFastLine(off + BodyC[3], "3C");
		ToolTrajectory.AddFastLine(off + BodyC[6], "6C");
		ToolTrajectory.AddLine(off + BodyC[5], "5C");
		ToolTrajectory.AddFastLine(off + BodyC[4], "4C");
		ToolTrajectory.AddFastLine(off + BodyC[7], "7C");
		ToolTrajectory.AddFastLine(off + BodyC[0], "0C");

		ToolTrajectoryEnd = off + BodyC[7];
	}

	//--------------------------
	void	Gen_CncToolTrajectory_CeloTylZpetne()
	{
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[1]);
		Gen_ZXLineG0(BodyC[2]);
		Gen_ZXLineG0(BodyC[3]);
		Gen_ZXLineG0(BodyC[6]);
		Gen_ZXLineG1(BodyC[5]);
		Gen_ZXLineG0(BodyC[4]);
		Gen_ZXLineG0(BodyC[7]);
	}

	//***************************************   Trajectoria 4  *****************************

	void GenToolTrajectory_TylCelo(Point2D off)
	{
		// Back cut 5→6 first, then face cut 0→1, ending at retract point 3.
		ToolTrajectoryStart = new Point2D(BodyC[7]);

		ToolTrajectory.AddStart(off + BodyC[7], "7C");
		ToolTrajectory.AddFastLine(off + BodyC[4], "4C");
		ToolTrajectory.AddFastLine(off + BodyC[5], "5C");
		ToolTrajectory.AddLine(off + BodyC[6], "6C");
		ToolTrajectory.AddFastLine(off + BodyC[0], "0C");
		ToolTrajectory.AddLine(off + BodyC[1], "1C");
		ToolTrajectory.AddFastLine(off + BodyC[2], "2C");
		ToolTrajectory.AddFastLine(off + BodyC[3], "3C");
		ToolTrajectory.AddFastLine(off + BodyC[7], "7C");

		ToolTrajectoryEnd = off + BodyC[3];
	}
   
	//----------------------
	void	Gen_CncToolTrajectory_TylCelo()
	{
		Gen_ZXLineG0(ToolTrajectoryStart);
		Gen_ZXLineG0(BodyC[4]);
		Gen_ZXLineG0(BodyC[5]);
		// FeedAct is set only after the rapid moves, just before the first Gen_ZXLineG1.
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[6]);
		Gen_ZXLineG0(BodyC[0]);
		Gen_ZXLineG1(BodyC[1]);
		Gen_ZXLineG0(BodyC[2]);
		Gen_ZXLineG0(BodyC[3]);
	}
    
	//***************************************   Trajectoria 5  *****************************
    
	void GenToolTrajectory_TylZpetneCelo(Point2D off)
	{
		// Back cut 6→5 first, then face cut 0→1, ending at 3.
		ToolTrajectoryStart = new Point2D(BodyC[6]);
    
		ToolTrajectory.AddStart(off + BodyC[6], "6C");
		ToolTrajectory.AddLine(off + BodyC[5], "5C");
		ToolTrajectory.AddFastLine(off + BodyC[4], "4C");
		ToolTrajectory.AddFastLine(off + BodyC[7], "7C");
		ToolTrajectory.AddFastLine(off + BodyC[0], "0C");
		ToolTrajectory.AddLine(off + BodyC[1], "1C");
		ToolTrajectory.AddFastLine(off + BodyC[2], "2C");
		ToolTrajectory.AddFastLine(off + BodyC[3], "3C");
		ToolTrajectory.AddFastLine(off + BodyC[6], "6C");

		ToolTrajectoryEnd = off + BodyC[3];
	}
   
	//-------------------------
	void	Gen_CncToolTrajectory_TylZpetneCelo()
	{
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[5]);
		Gen_ZXLineG0(BodyC[4]);
		Gen_ZXLineG0(BodyC[7]);
		Gen_ZXLineG0(BodyC[0]);
		Gen_ZXLineG1(BodyC[1]);
		Gen_ZXLineG0(BodyC[2]);
		Gen_ZXLineG0(BodyC[3]);
	}

	//***************************************   Trajectoria 6  *****************************

	void GenToolTrajectory_JenCelo(Point2D off)
	{
		// Face cut 0→1 only, with retract through 2 and 3.
		ToolTrajectoryStart = new Point2D(BodyC[0]);

		ToolTrajectory.AddStart(off + BodyC[0], "0C");
		ToolTrajectory.AddLine(off + BodyC[1], "1C");
		ToolTrajectory.AddFastLine(off + BodyC[2], "2C");
		ToolTrajectory.AddFastLine(off + BodyC[3], "3C");
		ToolTrajectory.AddFastLine(off + BodyC[0], "0C");

		ToolTrajectoryEnd = off + BodyC[3];
	}
    
	//--------------------------
	void	Gen_CncToolTrajectory_JenCelo()
	{
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[1]);
		Gen_ZXLineG0(BodyC[2]);
		Gen_ZXLineG0(BodyC[3]);
	}
    
	//---------------------------------
    
	protected override void GenToolTrajectory()
	{
		Point2D		twOff;
		Double		xoff = 0.0, yoff = 0.0;

		ToolTrajectory.Elements.Clear();

		for (Int32 n = 0; n < PocetPrujezdu; n++)
		{
			twOff = new Point2D(xoff, yoff);
			// Each later pass shifts by −InkrementZ in X and −InkrementX in Y, and VisibleCycles
			// false stops after the first pass.
			switch ((Int32)Metoda)
			{
				case (C_JenTyl):		GenToolTrajectory_JenTyl(twOff);
										break;
				case (C_JenTylZpetne):  GenToolTrajectory_JenTylZpetne(twOff);
										break;
				case (C_CeloTyl):		GenToolTrajectory_CeloTyl(twOff);
										break;
				case (C_CeloTylZpetne): GenToolTrajectory_CeloTylZpetne(twOff);
										break;
				case (C_TylCelo):		GenToolTrajectory_TylCelo(twOff);
										break;
				case (C_TylZpetneCelo): GenToolTrajectory_TylZpetneCelo(twOff);
										break;
				case (C_JenCelo):		GenToolTrajectory_JenCelo(twOff);
										break;
			}

			if (!VisibleCycles) break;

			yoff -= InkrementX;
			xoff -= InkrementZ;
		}

		// GrotStart is the last pass's end shifted one Roztec toward −X. GrotEnd lies Odjehleni +
		// Vyjezd back along the UhelTylu direction from it. An unmatched Metoda leaves
		// ToolTrajectoryEnd from an earlier run.
		GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
		GrotEnd = Point2D.Move(GrotStart, Math.PI * UhelTylu / 180, -Odjehleni - Vyjezd);

		ToolTrajectory.AddFunc(ToolTrajectoryStart, 0);
		ToolTrajectory.AddFunc(ToolTrajectoryEnd, 1);
	}
    
	//--------------------------------

	public override void Gen_CncToolTrajectory()
	{
	// Must see the same Metoda as the last GenToolTrajectory call, because each variant starts
	// from the ToolTrajectoryStart set there.
	switch ((Int32)Metoda)
	{
		case (C_JenTyl):		Gen_CncToolTrajectory_JenTyl();
								break;
		case (C_JenTylZpetne):	Gen_CncToolTrajectory_JenTylZpetne();
								break;
		case (C_CeloTyl):		Gen_CncToolTrajectory_CeloTyl();
								break;
		case (C_CeloTylZpetne): Gen_CncToolTrajectory_CeloTylZpetne();
								break;
		case (C_TylCelo):		Gen_CncToolTrajectory_TylCelo();
								break;
		case (C_TylZpetneCelo): Gen_CncToolTrajectory_TylZpetneCelo();
								break;
		case (C_JenCelo):		Gen_CncToolTrajectory_JenCelo();
								break;
		}
	}
    
	#endregion

	//===================================================

	public override Point2D StartPoint()
	{
		return new Point2D(BodyN[1]);
	}

	public override Point2D EndPoint()
	{
		// One Roztec along X from point 1, the same position as BodyN[8].
		return Point2D.Move(BodyN[1], 0, Roztec);
	}
}

//==========================================

}
