/*
 * Builds the L6 tooth profile and one continuous tool path for it. GenToothPoints takes points 0–3
 * from Gen_Bod01 and Gen_Bod23, fits the second arc between the bottom and the back line, and
 * offsets the tool points by PolomerBrusu. It then shifts every point by Offset. The drawing and
 * path methods read those points, and Gen_CncToolTrajectory starts from the ToolTrajectoryStart
 * that GenToolTrajectory sets.
 */
using System;
using System.Windows.Forms;
using Geometry2D;

namespace RenraFen
{
//===========================================

public class RenraFenL6 : RenraFen
{
	//===========================================
	#region Constructors

	public RenraFenL6()
	{
		Shape = ToothShapes.Mivatix_L6;
		Name = "Tooth L6";
		ToolNum = 9;
		SetDefaultShape();
	}
	#endregion
	//===========================================
	#region Constructors

	public override void SetDefaultShape()
	{
	    Roztec = 10;

		ParEn[0] = true;
		Hloubka = 2.7;
		ParEn[1] = true;
		UhelCela = 10.0;
		ParEn[2] = true;
		DelkaCela = 0.0;
		ParEn[4] = true;
		Radius1 = 1.6;
		DelkaDna = 0.0;
		Radius2 = 12.5;
		ParEn[6] = true;
		Radius3 = 0.0;
		DelkaTylu = 0.0;
		UhelTylu = 30.0;
		ParEn[9] = true;
		Metoda = 0.0;
	}
	#endregion
	//---------------------------
	public override void Magnify(Double k)
	{
		// Lengths and both radii scale; angles stay.
		Roztec *= k;
		Hloubka *= k;
		Radius1 *= k;
		Radius2 *= k;

		Update();
	}
	//==========================================
	#region Protected Methods


	protected override void GenToothPoints()
	{
		Double fi, psi;
		Double r, ca;

		fi = Math.PI * (90.0 - UhelCela) / 180;
		psi = Math.PI * UhelTylu / 180;

		// Keeps Radius1 at least PolomerBrusu + Pridavek and Hloubka at least Radius1, writing
		// both back.
		if (Radius1 < PolomerBrusu + Pridavek) 
			Radius1 = PolomerBrusu + Pridavek;
		if (Hloubka < Radius1) 
			Hloubka = Radius1;

		Gen_Bod01();
		Gen_Bod23();

		BodyN[7] = Point2D.Move(BodyN[1], 0, Roztec);
		BodyN[8] = Point2D.Move(BodyN[7], psi, Najezd);
		
		// Largest fitting second radius. Hloubka/tan psi is the back line's X run over the depth,
		// and a circle touching both lines meets the bottom R·tan(psi/2) from their corner, with
		// 0.1 kept spare. With 6 between points 3 and 7: (6 − 4.677)/0.268 − 0.1 = 4.84, which
		// cuts the default 12.5.
		r = (BodyN[7].X - Hloubka / Math.Tan(psi) - BodyN[3].X)
			/ Math.Tan(0.5 * psi) - 0.1;

		Radius2C = Radius2;

		if (Radius2C > r) 
			Radius2C = Radius2 = r;

		// A non-positive radius uses r but leaves Radius2 unchanged. Otherwise Radius2 is raised
		// to at least PolomerBrusu + Pridavek.
		if (Radius2C <= 0.0)  Radius2C = r ; else
			if (Radius2 < PolomerBrusu + Pridavek) 
				Radius2C = Radius2 = PolomerBrusu + Pridavek;

		Line l1, l2;

		// center2 is where the back line and the bottom line cross after each is offset by
		// Radius2C. Points 4 and 5 are its tangent points.
		l1 = new Line(BodyN[7], psi);
		l2 = l1.ParallelLine(Radius2C);
		l1 = new Line(new Point2D(0, -Hloubka), 0.0);
		l1 = l1.ParallelLine(Radius2C);
		center2 = Line.Intersection(l2, l1);

		BodyN[4] = Point2D.Move(center2, -Math.PI / 2, Radius2C);
		BodyN[5] = Point2D.Move(center2, psi - Math.PI / 2, Radius2C);

		// Flat length between the arcs. The CNC path skips this line when it is not positive.
		DelkaDna = BodyN[4].X - BodyN[3].X;

		BodyN[6] = Point2D.Move(BodyN[7], psi, -Roztec * 0.1);

		BodyC[4] = Point2D.Move(BodyN[4], Math.PI / 2, PolomerBrusu);
		BodyC[5] = Point2D.Move(BodyN[5], psi + Math.PI / 2, PolomerBrusu);
		BodyC[6] = Point2D.Move(BodyN[6], psi + Math.PI / 2, PolomerBrusu);
		BodyC[7] = Point2D.Move(BodyN[7], psi + Math.PI / 2, PolomerBrusu);
		BodyC[8] = Point2D.Move(BodyN[8], psi + Math.PI / 2, PolomerBrusu);

		// Offset comes last, after all geometry, and applies to all maxPoints entries; center2
		// stays unshifted.
		for (Int32 m = 0; m < maxPoints; m++)
		{
			BodyN[m].X += Offset.X;
			BodyN[m].Y += Offset.Y ;
			BodyC[m].X += Offset.X;
			BodyC[m].Y += Offset.Y;
		}

 		drawToothDist = Roztec;
	}
    
	//--------------------------------

	public override void GenToothShapeXyz(XyzDrawingNs.XyzPart part, Point2D off)
	{
		part.AddStart(off + BodyN[1], "1");	//	StartPt	StartPt
		part.AddLine(off + BodyN[2], "2");
		part.AddArc(off + BodyN[3], Radius1, 
			XyzDrawingNs.ArcElement.ArcPlane.XY, 
			XyzDrawingNs.ArcElement.ArcDir.CCW, "3");
		part.AddLine(off + BodyN[4], "4");
		part.AddArc(off + BodyN[5], Radius2C, 
			XyzDrawingNs.ArcElement.ArcPlane.XY, 
			XyzDrawingNs.ArcElement.ArcDir.CCW, "5");
		part.AddLine(off + BodyN[6], "6");
		part.AddLine(off + BodyN[7], "7");
	}
    
	//------------------------------

	protected override void GenToolTrajectory()
	{
		Int32	n;
		Double xoff = 0.0, yoff = 0.0;
		Point2D twOff = new Point2D(0, 0);

		ToolTrajectory.Elements.Clear();
		// The path starts once at tool point 0. Each pass adds a fast move to its shifted point 0
		// and then cuts to 8, with arc radii reduced by PolomerBrusu.
		ToolTrajectoryStart = new Point2D(BodyC[0]);
		ToolTrajectory.AddStart(ToolTrajectoryStart, "0C");

		for (n = 0; n < PocetPrujezdu; n++)
		{
			twOff = new Point2D(xoff, yoff);
			ToolTrajectory.AddFastLine(twOff + BodyC[0], "");
			ToolTrajectory.AddLine(twOff + BodyC[1], "1C");
			ToolTrajectory.AddLine(twOff + BodyC[2], "2C");
			ToolTrajectory.AddArc(twOff + BodyC[3], Radius1 - PolomerBrusu,
				XyzDrawingNs.ArcElement.ArcPlane.XY,
				XyzDrawingNs.ArcElement.ArcDir.CCW, "3C");
			ToolTrajectory.AddLine(twOff + BodyC[4], "4C");
			ToolTrajectory.AddArc(twOff + BodyC[5], Radius2C - PolomerBrusu,
				XyzDrawingNs.ArcElement.ArcPlane.XY,
				XyzDrawingNs.ArcElement.ArcDir.CCW, "5C");
			ToolTrajectory.AddLine(twOff + BodyC[6], "6C");
			ToolTrajectory.AddLine(twOff + BodyC[7], "7C");
			ToolTrajectory.AddLine(twOff + BodyC[8], "8C");

			if (!VisibleCycles) break;

			yoff -= InkrementX;
			xoff -= InkrementZ;
		}

		// twOff starts at (0,0), so with PocetPrujezdu ≤ 0 the end is the unshifted BodyC[8].
		ToolTrajectoryEnd = twOff + BodyC[8];
		GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
		GrotEnd = Point2D.Move(GrotStart, Math.PI * UhelTylu / 180, -Odjehleni - Vyjezd);

		ToolTrajectory.AddFunc(ToolTrajectoryStart, 0);
		ToolTrajectory.AddFunc(ToolTrajectoryEnd, 1);
	}

	//--------------------------------

	public override void Gen_CncToolTrajectory()
	{
		// Emits the first pass only. BplFeed covers the lines to 1–3 and 6→7, and BplFeedR·BplFeed
		// covers 3→6 and 7→8.
		Gen_ZXLineG0(ToolTrajectoryStart);
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[1]);
		Gen_ZXLineG1(BodyC[2]);
		Gen_ZXCircG3(BodyC[3], Radius1 - PolomerBrusu);
		FeedAct = BplFeedR * BplFeed;
		if (DelkaDna > 0) Gen_ZXLineG1(BodyC[4]);
		Gen_ZXCircG3(BodyC[5], Radius2C - PolomerBrusu);
		Gen_ZXLineG1(BodyC[6]);
		FeedAct = BplFeed;
		Gen_ZXLineG1(BodyC[7]);
		FeedAct = BplFeedR *BplFeed;
		Gen_ZXLineG1(BodyC[8]);
	}    
	#endregion

	//===================================================

	public override Point2D StartPoint()
	{
		return new Point2D(BodyN[1]);
	}

	public override Point2D EndPoint()
	{
		// Same position as point 7, since both lie one Roztec from point 1 and get the same
		// Offset.
		return Point2D.Move(BodyN[1], 0, Roztec);
	}
}

//==========================================

}
