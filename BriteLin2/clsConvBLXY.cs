/*
 * Converts between latitude/longitude and plane X/Y on a Transverse Mercator projection with scale
 * factor 0.9999 about a chosen origin, and picks a zone number for a latitude/longitude. Callers
 * first set the angle format through DofunbyoType, then the origin through GentenCalc (zone 1 to
 * 19) or KmGentenSet, because φ0, λ0 and iType feed every conversion. bl2xy parses angles with
 * DofunToRad, takes meridian arc lengths from KochouCalc and adds series in the longitude
 * difference. xy2bl finds a footpoint latitude with SuisenIdoCalc, expands back and formats with
 * RadToDofun. Results are returned or stored in the dRes fields, which the origin setters also
 * write, so each call overwrites the last.
 */
using System;

namespace BriteLin
{
	class clsConvBLXY
	{
		/// <summary>
		/// Default ellipsoid, copied into 長半径 and 逆扁平率 at the start of every public conversion; the
		/// formulas read only the working copies.
		/// </summary>
		private double 長半径G = 6378137;
		private double 逆扁平率G = 298.257222101;
		/// <summary>
		/// Central scale factor: forward results are multiplied by it and inverse inputs divided by
		/// it.
		/// </summary>
		private double 原点縮尺係数 = 0.9999;
		private double 長半径 = 0;
		private double 逆扁平率 = 0;
		/// <summary>
		/// Recomputed from 逆扁平率 at the start of bl2xy and xy2bl; KochouCalc and SuisenIdoCalc read
		/// it, so they give valid results only after one of those has set it.
		/// </summary>
		private double 第一離心率 = 0;
		/// <summary>
		/// Origin latitude and longitude in radians, set only by Genten or KmGentenSet; both stay 0
		/// until one of them runs.
		/// </summary>
		private double φ0 = 0;
		private double λ0 = 0;
		/// <summary>
		/// Angle format for both input and output: 1 = DDDMM.mmm (degrees and minutes), 2 = decimal
		/// degrees, anything else = DDDMMSS.sss (degrees, minutes, seconds).
		/// </summary>
		private int    iType = 0;
		/// <summary>
		/// Hold the latest latitude/longitude in the iType format, from Xy2Bl2000 or from the
		/// origin setters, whichever ran last.
		/// </summary>
		private double dResIdo = 0;
		private double dResKed = 0;
		/// <summary>
		/// Plane X (from the origin along the meridian) and Y (from the central meridian) in the
		/// ellipsoid's length unit, written only by Bl2Xy2000.
		/// </summary>
		private double dResXxx = 0;
		private double dResYyy = 0;
		/// <summary>
		/// Height only used by ResultA01StringHeight; the conversions never read it.
		/// </summary>
		private double dSetZzz = 0;
		public int DofunbyoType {set{iType =value;}}
		public double ResultIdo  {get{return dResIdo;}}
		public double ResultKeido  {get{return dResKed;}}
		public double ResultX  {get{return dResXxx;}}
		public double ResultY  {get{return dResYyy;}}
		public double SetHeight {set{dSetZzz = value;}}
		/// <summary>
		/// Gives "X,Y,0.000," with three decimals and a trailing comma, e.g. X=1.5, Y=-2 gives
		/// "1.500,-2.000,0.000,".
		/// </summary>
		public string ResultA01String {get{string str ="";str += dResXxx.ToString("0.000");str += ",";
																	str += dResYyy.ToString("0.000");str += ",0.000,";return str;}}
		/// <summary>
		/// Same layout as ResultA01String but the third field is the height set through SetHeight.
		/// </summary>
		public string ResultA01StringHeight {get{string str ="";str += dResXxx.ToString("0.000");str += ",";
																			 str += dResYyy.ToString("0.000");str += ",";
																			 str += dSetZzz.ToString("0.000");str += ",";return str;}}
		//
		public double BlToXy2000(double 求点緯度, double 求点経度, int 系, int 出力値)
		{
			double xX = 0;
			double yY = 0;
			
			// Resetting the working ellipsoid here keeps each conversion independent of whatever
			// values the fields held before.
			長半径 = 長半径G;
			逆扁平率 = 逆扁平率G;
			
			bl2xy(求点緯度, 求点経度, 系, ref xX, ref yY);
			
			// 0 selects X; any other value selects Y.
			if (出力値 == 0)
				return xX;
			else
				return yY;
			
		}

		//
		public void Bl2Xy2000(double 求点緯度, double 求点経度, int 系)
		{
			長半径 = 長半径G;
			逆扁平率 = 逆扁平率G;
			
			// Writes straight into the ResultX/ResultY fields.
			bl2xy(求点緯度, 求点経度, 系, ref dResXxx, ref dResYyy);
			
		}
		
		//
		public double XyToBl2000(double 求点X, double 求点Y, int 系, int 出力値)
		{
			double 緯度 = 0;
			double 経度 = 0;
			
			長半径 = 長半径G;
			逆扁平率 = 逆扁平率G;
			
			xy2bl(求点X, 求点Y, 系, ref 緯度, ref 経度);
			
			if (出力値 == 0)
				return 緯度;
			else
				return 経度;
			
		}

		//
		public void Xy2Bl2000(double 求点X, double 求点Y, int 系)
		{
			長半径 = 長半径G;
			逆扁平率 = 逆扁平率G;
			
			// Overwrites ResultIdo/ResultKeido, which after GentenCalc or KmGentenSet held the
			// origin.
			xy2bl(求点X, 求点Y, 系, ref dResIdo, ref dResKed);
			
		}

		//
		void bl2xy(double 求点緯度, double 求点経度, int 系, ref double xX, ref double yY)
		{
			//緯度(rad)
			double dIdo = 0;
			//経度(rad)
			double dKeido = 0;
			
			double AA = 0;
			double BB = 0;
			
			double dW = 0;
			double dCosI = 0;
			double dTanI = 0;
			double n = 0;
			double l = 0;
			
			double dX1 = 0;
			double dX2 = 0;
			double dX3 = 0;
			
			double dI1 = 0;
			double dI2 = 0;
			double dI3 = 0;
			
			// e = sqrt(2f - f²) written with the inverse flattening 1/f: sqrt(2/f - 1)·f = sqrt(2f
			// - f²).
			第一離心率 = Math.Sqrt(2 * 逆扁平率 - 1) / 逆扁平率;
			
			dIdo = DofunToRad(求点緯度);
			dKeido = DofunToRad(求点経度);
			
			// X is measured from the origin latitude, so the arc from the equator to φ0 is
			// subtracted from the arc to the point.
			AA = KochouCalc(φ0);
			BB = KochouCalc(dIdo);
			
			// Radius of curvature in the prime vertical, N = a / sqrt(1 - e²sin²φ).
			dW = 長半径 / Math.Sqrt(1 - Math.Pow(第一離心率, 2) * Math.Pow(Math.Sin(dIdo), 2));

			dCosI = Math.Cos(dIdo);
			dTanI = Math.Tan(dIdo);
			// Longitude difference in radians; the origin longitude comes from λ0, set earlier,
			// not from the zone argument.
			l = dKeido  - λ0;
			// η² = e'²cos²φ, where e'² = e²/(1 - e²) is the second eccentricity squared.
			n = Math.Pow(第一離心率, 2) / (1 - Math.Pow(第一離心率, 2)) * Math.Pow(dCosI, 2);
			
			dX1 = 5.0 - Math.Pow(dTanI, 2) + 9 * n + 4 * Math.Pow(n, 2);
			dX2 = -61 + 58 * Math.Pow(dTanI, 2) - Math.Pow(dTanI, 4) -270 * n + 330 * Math.Pow(dTanI, 2) * n;
			dX3 = -1385 + 3111 * Math.Pow(dTanI, 2) - 543 * Math.Pow(dTanI, 4) + Math.Pow(dTanI, 6);
			
			// Even powers of l up to l⁸ give X; at l = 0 it reduces to (arc(φ) - arc(φ0))·0.9999.
			xX = (BB - AA 
			              + dW * Math.Pow(dCosI, 2) * dTanI  * Math.Pow(l, 2) / 2
			      + dW * Math.Pow(dCosI, 4) * dTanI * dX1 * Math.Pow(l, 4) / 24
			      - dW * Math.Pow(dCosI, 6) * dTanI * dX2 * Math.Pow(l, 6) / 720
			      - dW * Math.Pow(dCosI, 8) * dTanI * dX3 * Math.Pow(l, 8) / 40320) * 原点縮尺係数;
			
			dI1 = -1 + Math.Pow(dTanI, 2) - n;
			dI2 = -5 + 18 * Math.Pow(dTanI, 2) - Math.Pow(dTanI, 4) - 14 * n + 58 * Math.Pow(dTanI, 2) * n;
			dI3 = -61 + 479 * Math.Pow(dTanI, 2) - 179 * Math.Pow(dTanI, 4) + Math.Pow(dTanI, 6);

			// Odd powers of l up to l⁷ give Y, so a point east of the central meridian (l > 0)
			// gets Y > 0.
			yY = (dW * dCosI * l 
			      - dW * Math.Pow(dCosI, 3) * dI1 * Math.Pow(l, 3) / 6
			      - dW * Math.Pow(dCosI, 5) * dI2 * Math.Pow(l, 5) / 120
			      - dW * Math.Pow(dCosI, 7) * dI3 * Math.Pow(l, 7) / 5040)* 原点縮尺係数;
			
		}
		
		/// <summary>
		/// Only zones 1 to 19 are handled; for any other value dTmpK stays 0, and Substring(0,3) on
		/// "0" throws ArgumentOutOfRangeException.
		/// </summary>
		void Genten(int iKei)
		{
			double dTmpI = 0;
			double dTmpK = 0;
			
			switch(iKei)
			{
				case 1:
					dTmpI = 330000;
					dTmpK = 1293000;
					break;
				case 2:
					dTmpI = 330000;
					dTmpK = 1310000;
					break;
				case 3:
					dTmpI = 360000;
					dTmpK = 1321000;
					break;
				case 4:
					dTmpI = 330000;
					dTmpK = 1333000;
					break;
				case 5:
					dTmpI = 360000;
					dTmpK = 1342000;
					break;
				case 6:
					dTmpI = 360000;
					dTmpK = 1360000;
					break;
				case 7:
					dTmpI = 360000;
					dTmpK = 1371000;
					break;
				case 8:
					dTmpI = 360000;
					dTmpK = 1383000;
					break;
				case 9:
					dTmpI = 360000;
					dTmpK = 1395000;
					break;
				case 10:
					dTmpI = 400000;
					dTmpK = 1405000;
					break;
				case 11:
					dTmpI = 440000;
					dTmpK = 1401500;
					break;
				case 12:
					dTmpI = 440000;
					dTmpK = 1421500;
					break;
				case 13:
					dTmpI = 440000;
					dTmpK = 1441500;
					break;
				case 14:
					dTmpI = 260000;
					dTmpK = 1420000;
					break;
				case 15:
					dTmpI = 260000;
					dTmpK = 1273000;
					break;
				case 16:
					dTmpI = 260000;
					dTmpK = 1240000;
					break;
				case 17:
					dTmpI = 260000;
					dTmpK = 1310000;
					break;
				case 18:
					dTmpI = 200000;
					dTmpK = 1360000;
					break;
				case 19:
					dTmpI = 260000;
					dTmpK = 1540000;
					break;
			}
			
			string str = dTmpK.ToString();
			// The table longitude is DDDMM scaled by 100: 1293000 gives "1293000", 129 + 30/60 =
			// 129.5 degrees.
			dTmpK = Convert.ToDouble(str.Substring(0,3)) + (Convert.ToDouble(str.Substring(3,2)) / 60.0);
			
			// The table latitude is degrees times 10000: 330000 gives 33 degrees.
			φ0 = Math.PI * (dTmpI / 10000.0) / 180.0;		//原点は度で持つので、度分秒の形式によらない
			λ0 = Math.PI * dTmpK / 180.0;

			// The origin is also reported in the current iType format, so DofunbyoType must be set
			// before GentenCalc for these values to match it.
			dResIdo = RadToDofun(φ0);
			dResKed = RadToDofun(λ0);
			
		}
		
		//
		public void GentenCalc(int iKei)
		{
			Genten(iKei);
		}

		//
		public void KmGentenSet(double dIdo,double dKed)
		{
			// The inputs are in the iType format, and ResultIdo/ResultKeido receive them
			// unchanged.
			φ0 = DofunToRad(dIdo);
			λ0 = DofunToRad(dKed);

			dResIdo = dIdo;
			dResKed = dKed;

		}
		
		//
		public int ZahyoKeiSansyutsu(double dIdo,double dKed)
		{
			// Inputs are compared as decimal degrees whatever iType is. The tests run in order and
			// a later match overwrites an earlier one; with no match the result stays 9. For
			// example 35.7, 139.7 fails every test (zones 1 to 8 end at 139.0, zone 10 starts at
			// 38.5) and returns 9, as does any zero or negative latitude.
			int iRtn = 9;
			double dTmpIdo = 0;
			double dTmpKeido = 0;
			
			dTmpIdo = dIdo;
			dTmpKeido = dKed;
			
			if (dTmpIdo > 30.0    && dTmpIdo <= 34.5  && dTmpKeido >    0.0 && dTmpKeido <= 130.5) iRtn =  1;
			if (dTmpIdo > 30.0    && dTmpIdo <= 34.5  && dTmpKeido > 130.5  && dTmpKeido <= 131.75) iRtn =  2;
			if (dTmpIdo > 34.5    && dTmpIdo <= 38.5  && dTmpKeido >    0.0 && dTmpKeido <= 133.25) iRtn =  3;
			if (dTmpIdo > 30.0    && dTmpIdo <= 34.5  && dTmpKeido > 131.75 && dTmpKeido <= 139.0)  iRtn =  4;
			if (dTmpIdo > 34.5    && dTmpIdo <= 38.5  && dTmpKeido > 133.25 && dTmpKeido <= 135.2)  iRtn =  5;
			if (dTmpIdo > 34.5    && dTmpIdo <= 38.5  && dTmpKeido > 135.2  && dTmpKeido <= 135.65) iRtn =  6;
			if (dTmpIdo > 34.5    && dTmpIdo <= 38.5  && dTmpKeido > 135.65 && dTmpKeido <= 137.8)  iRtn =  7;
			if (dTmpIdo > 34.5    && dTmpIdo <= 38.5  && dTmpKeido > 137.8  && dTmpKeido <= 139.0)  iRtn =  8;
			if (dTmpIdo > 38.5    && dTmpIdo <= 42.0  && dTmpKeido >    0.0 && dTmpKeido <= 180.0)  iRtn = 10;
			if (dTmpIdo > 42.0    && dTmpIdo <= 90.0  && dTmpKeido >    0.0 && dTmpKeido <= 141.25) iRtn = 11;
			if (dTmpIdo > 42.0    && dTmpIdo <= 90.0  && dTmpKeido > 141.25 && dTmpKeido <= 143.25) iRtn = 12;
			if (dTmpIdo > 42.0    && dTmpIdo <= 90.0  && dTmpKeido > 143.25 && dTmpKeido <= 180.0)  iRtn = 13;
			if (dTmpIdo > 22.5    && dTmpIdo <= 30.0  && dTmpKeido > 134.0  && dTmpKeido <= 148.0)  iRtn = 14;
			if (dTmpIdo >    0.0  && dTmpIdo <= 30.0  && dTmpKeido > 126.0  && dTmpKeido <= 129.5)  iRtn = 15;
			if (dTmpIdo >    0.0  && dTmpIdo <= 30.0  && dTmpKeido >    0.0 && dTmpKeido <= 126.0)  iRtn = 16;
			if (dTmpIdo > 22.5    && dTmpIdo <= 30.0  && dTmpKeido > 129.5  && dTmpKeido <= 134.0)  iRtn = 17;
			if (dTmpIdo >    0.0  && dTmpIdo <= 22.5  && dTmpKeido > 129.5  && dTmpKeido <= 148.0)  iRtn = 18;
			if (dTmpIdo >    0.0  && dTmpIdo <= 30.0  && dTmpKeido > 148.0  && dTmpKeido <= 180.0)  iRtn = 19;
			
			return iRtn;
		}
		
		//
		public int ZahyoKeiSansyutsuJP(double dIdo,double dKed)
		{
			// Same idea as ZahyoKeiSansyutsu but with bounded boxes and an explicit zone 9; a
			// point inside no box, such as latitude 50, returns 99.
			int iRtn = 99;
			double dTmpIdo = 0;
			double dTmpKeido = 0;
			
			dTmpIdo = dIdo;
			dTmpKeido = dKed;
			
			if (dTmpIdo > 30.0	  && dTmpIdo <= 34.5  && dTmpKeido > 126.0  && dTmpKeido <= 130.5)  iRtn =  1;
			if (dTmpIdo > 30.0	  && dTmpIdo <= 34.5  && dTmpKeido > 130.5  && dTmpKeido <= 131.75) iRtn =  2;
			if (dTmpIdo > 34.5	  && dTmpIdo <= 38.5  && dTmpKeido > 128.0  && dTmpKeido <= 133.25) iRtn =  3;
			if (dTmpIdo > 30.0	  && dTmpIdo <= 34.5  && dTmpKeido > 131.75 && dTmpKeido <= 139.0)  iRtn =  4;
			if (dTmpIdo > 34.5	  && dTmpIdo <= 38.5  && dTmpKeido > 133.25 && dTmpKeido <= 135.2)  iRtn =  5;
			if (dTmpIdo > 34.5	  && dTmpIdo <= 38.5  && dTmpKeido > 135.2  && dTmpKeido <= 135.65) iRtn =  6;
			if (dTmpIdo > 34.5	  && dTmpIdo <= 38.5  && dTmpKeido > 135.65 && dTmpKeido <= 137.8)  iRtn =  7;
			if (dTmpIdo > 34.5	  && dTmpIdo <= 38.5  && dTmpKeido > 137.8  && dTmpKeido <= 139.0)  iRtn =  8;
			// Zone 9 covers latitude 30 to 38.5 and longitude 139 to 148, so 35.7, 139.7 gives 9
			// here by a match, not by default.
			if (dTmpIdo > 30.0	  && dTmpIdo <= 38.5  && dTmpKeido > 139.0  && dTmpKeido <= 148.0)  iRtn =  9;
			if (dTmpIdo > 38.5	  && dTmpIdo <= 42.0  && dTmpKeido > 136.0  && dTmpKeido <= 148.0)  iRtn = 10;
			if (dTmpIdo > 42.0	  && dTmpIdo <= 46.0  && dTmpKeido > 136.0  && dTmpKeido <= 141.25) iRtn = 11;
			if (dTmpIdo > 42.0	  && dTmpIdo <= 46.0  && dTmpKeido > 141.25 && dTmpKeido <= 143.25) iRtn = 12;
			if (dTmpIdo > 42.0	  && dTmpIdo <= 46.0  && dTmpKeido > 143.25 && dTmpKeido <= 148.0)  iRtn = 13;
			if (dTmpIdo > 22.5    && dTmpIdo <= 30.0  && dTmpKeido > 134.0  && dTmpKeido <= 148.0)  iRtn = 14;
			if (dTmpIdo > 20.0    && dTmpIdo <= 30.0  && dTmpKeido > 126.0  && dTmpKeido <= 129.5)  iRtn = 15;
			if (dTmpIdo > 20.0    && dTmpIdo <= 30.0  && dTmpKeido > 120.0  && dTmpKeido <= 126.0)  iRtn = 16;
			if (dTmpIdo > 22.5    && dTmpIdo <= 30.0  && dTmpKeido > 129.5  && dTmpKeido <= 134.0)  iRtn = 17;
			if (dTmpIdo > 17.5    && dTmpIdo <= 22.5  && dTmpKeido > 129.5  && dTmpKeido <= 148.0)  iRtn = 18;
			if (dTmpIdo > 20.0    && dTmpIdo <= 30.0  && dTmpKeido > 148.0  && dTmpKeido <= 160.0)  iRtn = 19;
			
			return iRtn;
		}
		
		//
		double DofunToRad(double dDof)
		{
			double dTmpXxx = 0;
			string str = "";
			
			switch (iType)
			{
				// "00000.000000000" is 15 characters: the first three are degrees and the rest are
				// minutes, e.g. 3530.5 gives "03530.500000000", 35 + 30.5/60 = 35.50833 degrees.
				case 1:
					str = Math.Abs(dDof).ToString("00000.000000000");
					dTmpXxx = Convert.ToDouble(str.Substring(0,3));
					dTmpXxx += (Convert.ToDouble(str.Substring(3,12)) / 60.0);
					break;
				case 2:
					dTmpXxx = dDof;
					break;
				default:
					// Seven integer digits then seven decimals: 1394530.5 gives "1394530.5000000",
					// read as 139 + 45/60 + 30.5/3600 degrees.
					str = Math.Abs(dDof).ToString("0000000.0000000");
					dTmpXxx = Convert.ToDouble(str.Substring(0,3));
					dTmpXxx += (Convert.ToDouble(str.Substring(3,2)) / 60.0);
					dTmpXxx += (Convert.ToDouble(str.Substring(5,10)) / 3600.0);
					break;
			}
			
			// The digits are parsed from the absolute value, so the sign is put back here;
			// -1394530.5 becomes -139.7585 degrees.
			if (dDof < 0) dTmpXxx *= -1;
			
			dTmpXxx = Math.PI * dTmpXxx / 180.0;
			
			return dTmpXxx;
		}
		
		//
		double KochouCalc(double dIdo)
		{
			double dTmpXxx = 0;
			double A0 = 0;
			double A2 = 0;
			double A4 = 0;
			double A6 = 0;
			double A8 = 0;
			double A10 = 0;
			double A12 = 0;
			double A14 = 0;
			double A16 = 0;
					
			// Series coefficients in powers of e up to e¹⁶ for the meridian arc; higher
			// coefficients start at higher powers of e, so A16 has a single term.
			A0 = 1 + Math.Pow(第一離心率, 2) * 3.0 / 4.0 
				+ Math.Pow(第一離心率, 4) * 45.0 / 64.0
				+ Math.Pow(第一離心率, 6) * 175.0 / 256.0 
				+ Math.Pow(第一離心率, 8) * 11025.0 / 16384.0
				+ Math.Pow(第一離心率, 10) * 43659.0 / 65536.0
				+ Math.Pow(第一離心率, 12) * 693693.0 / (1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 14) * 19324305.0 / (28.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) * 4927697775.0 / (7.0 * 1024.0 * 1024.0 * 1024.0);

			A2 = Math.Pow(第一離心率, 2) * 3.0 / 4.0 
				+ Math.Pow(第一離心率, 4) * 15.0 / 16.0
				+ Math.Pow(第一離心率, 6) * 525.0 / 512.0 
				+ Math.Pow(第一離心率, 8) * 2205.0 / 2048.0
				+ Math.Pow(第一離心率, 10) * 72765.0 / 65536.0
				+ Math.Pow(第一離心率, 12) * 297297.0 / (256.0 * 1024.0)
				+ Math.Pow(第一離心率, 14) * 135270135.0 / (112.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) * 547521975.0 / (448.0 * 1024.0 * 1024.0);
			
			A4 = Math.Pow(第一離心率, 4) * 15.0 / 64.0 
				+ Math.Pow(第一離心率, 6) * 105.0 / 256.0
				+ Math.Pow(第一離心率, 8) * 2205.0 / 4096.0 
				+ Math.Pow(第一離心率, 10) * 10395.0 / 16384.0
				+ Math.Pow(第一離心率, 12) * 1486485.0 / (2048.0 * 1024.0)
				+ Math.Pow(第一離心率, 14) * 45090045.0 / (56.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) * 766530765.0 / (896.0 * 1024.0 * 1024.0);
			
			A6 = Math.Pow(第一離心率, 6) * 35.0 / 512.0 
				+ Math.Pow(第一離心率, 8) * 315.0 / 2048.0
				+ Math.Pow(第一離心率, 10) * 31185.0 / (128.0 * 1024.0)
				+ Math.Pow(第一離心率, 12) * 165165.0 / (512.0 * 1024.0)
				+ Math.Pow(第一離心率, 14) * 45090045.0 / (112.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) *209053845.0 / (448.0 * 1024.0 * 1024.0);
			
			A8 = Math.Pow(第一離心率, 8) * 315.0 / (16.0 * 1024.0) 
				+ Math.Pow(第一離心率, 10) * 3465.0 / (64.0 * 1024.0)
				+ Math.Pow(第一離心率, 12) * 99099.0 / (1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 14) * 4099095.0 / (28.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) * 348423075.0 / (1792.0 * 1024.0 * 1024.0);
			
			A10 = Math.Pow(第一離心率, 10) * 693.0 / (128.0 * 1024.0) 
				+ Math.Pow(第一離心率, 12) * 9009.0 / (512.0 * 1024.0)
				+ Math.Pow(第一離心率, 14) * 4099095.0 / (112.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) * 26801775.0 / (448.0 * 1024.0 * 1024.0);
			
			A12 = Math.Pow(第一離心率, 12) * 3003.0 / (2048.0 * 1024.0) 
				+ Math.Pow(第一離心率, 14) * 315315.0 / (56.0 * 1024.0 * 1024.0)
				+ Math.Pow(第一離心率, 16) * 11486475.0 / (896.0 * 1024.0 * 1024.0);
			
			A14 = Math.Pow(第一離心率, 14) * 45045.0 / (112.0 * 1024.0 * 1024.0) 
				+ Math.Pow(第一離心率, 16) * 765765.0 / (448.0 * 1024.0 * 1024.0);
			
			A16 = Math.Pow(第一離心率, 16) * 765765.0 / (7.0 * 1024.0 * 1024.0 * 1024.0);
			
			// Arc length from the equator to latitude dIdo (radians): a(1 - e²) times the
			// alternating sine series; it is 0 at dIdo = 0 and has the sign of dIdo.
			dTmpXxx =  長半径 * (1 - Math.Pow(第一離心率, 2)) 
				* (A0 * dIdo - A2 * Math.Sin(dIdo * 2) / 2
				   + A4 * Math.Sin(dIdo * 4) / 4 
				   - A6 * Math.Sin(dIdo * 6) / 6 
				   + A8 * Math.Sin(dIdo * 8) / 8
				   - A10 * Math.Sin(dIdo * 10) / 10 
				   + A12 * Math.Sin(dIdo * 12) / 12 
				   - A14 * Math.Sin(dIdo * 14) / 14 
				   + A16 * Math.Sin(dIdo * 16) / 16);
			
			return dTmpXxx;
			
		}

		//
		void xy2bl(double 求点X, double 求点Y, int 系, ref double dI, ref double dK)
		{
			//緯度(rad)
			double 求点緯度 = 0;

			double dW = 0;
			double dCosI = 0;
			double dTanI = 0;
			double dN1 = 0;

			double dI1 = 0;
			double dI2 = 0;
			double dI3 = 0;
			
			double dK1 = 0;
			
			double dJ1 = 0;
			double dJ2 = 0;
			double dJ3 = 0;
			
			double tmp1 = 0;
			
			// Recomputed here because SuisenIdoCalc and KochouCalc read it before anything else
			// would set it.
			第一離心率 = Math.Sqrt(2 * 逆扁平率 - 1) / 逆扁平率;
			
			// Footpoint latitude: the latitude whose meridian arc equals the arc at φ0 plus
			// X/0.9999; the corrections below start from it.
			求点緯度 = SuisenIdoCalc(求点X);
			
			dW = 長半径 / Math.Sqrt(1.0 - Math.Pow(第一離心率, 2) * Math.Pow(Math.Sin(求点緯度), 2.0));

			dCosI = Math.Cos(求点緯度);
			dTanI = Math.Tan(求点緯度);
			dN1 = Math.Pow(第一離心率, 2) / (1 - Math.Pow(第一離心率, 2)) * Math.Pow(dCosI, 2);
			// X is unscaled inside SuisenIdoCalc; only Y is unscaled here, before the series use
			// it.
			求点Y = 求点Y / 原点縮尺係数;
			dI1 = 1 + dN1;
			dI2 = 5 + 3 * Math.Pow(dTanI, 2.0) + 6 * dN1 - 6 * Math.Pow(dTanI, 2) * dN1 
				- 3 * dN1 * dN1 - 9 * Math.Pow(dTanI, 2) * dN1 * dN1;
			dI3 = 61 + 90 * Math.Pow(dTanI, 2.0) + 45 * Math.Pow(dTanI, 4) 
				+ 107 * dN1 - 162 * Math.Pow(dTanI, 2) * dN1 - 45 * Math.Pow(dTanI, 4) * dN1;
			dK1 = 1385 + 3633 * Math.Pow(dTanI, 2.0) + 4095 * Math.Pow(dTanI, 4) + 1575 * Math.Pow(dTanI, 6);

			// Even powers of Y up to Y⁸; the sum times tanφ1 is the latitude correction, so at Y =
			// 0 the latitude equals the footpoint latitude.
			tmp1  = -(dI1 / (2 * Math.Pow(dW, 2))) * Math.Pow(求点Y, 2);
			tmp1 += dI2 / (24 * Math.Pow(dW, 4)) * Math.Pow(求点Y, 4);
			tmp1 -= dI3 / (720 * Math.Pow(dW, 2) * Math.Pow(dW, 4)) * Math.Pow(求点Y, 6);
			tmp1 += dK1 / (40320 * Math.Pow(dW, 8)) * Math.Pow(求点Y, 8);
			tmp1  = tmp1 * dTanI;
			tmp1 += 求点緯度;
			
			dI = RadToDofun(tmp1);
			            
			dI1 = dW * dCosI;
			dJ1 = 1 + 2 * Math.Pow(dTanI, 2) + dN1;
			dJ2 = 5 + 28 * Math.Pow(dTanI, 2) + 24 * Math.Pow(dTanI, 4) + 6 * dN1 + 8 * Math.Pow(dTanI, 2) * dN1;
			dJ3 = 61 + 662 * Math.Pow(dTanI, 2) + 1320 * Math.Pow(dTanI, 4) + 720 * Math.Pow(dTanI, 6);

			// Odd powers of Y over N·cosφ1 give the longitude difference, which is added to the
			// central meridian λ0.
			tmp1 = 1 / dI1 * 求点Y;
			tmp1 -= dJ1 / (6 * Math.Pow(dW, 2) * dI1) * 求点Y * Math.Pow(求点Y, 2);
			tmp1 += dJ2 / (120 * Math.Pow(dW, 4) * dI1) * 求点Y * Math.Pow(求点Y, 4);
			tmp1 -= dJ3 / (5040 * Math.Pow(dW, 6) * dI1) * 求点Y * Math.Pow(求点Y, 6);
			tmp1 += λ0;
			
			dK = RadToDofun(tmp1);
		}
		
		//
		double SuisenIdoCalc(double dX)
		{
			// Solves arc(φ) = arc(φ0) + X/0.9999 for φ, starting from φ0.
			int iCou = 0;

			double dTmpMer = 0;
			double dTmpLat = 0;
			double dDltLat = 0.0;
			double dTmpMer2 = 0;
			double dDltDiv = 0;
			double dDltMul = 0;
			
			dTmpMer = KochouCalc(φ0) + (dX / 原点縮尺係数);
			
			dTmpLat = φ0;

			do		//原点が赤道（φ0 = 0）でも一度は回す
			{
				iCou += 1;
				dDltLat = dTmpLat;
				dTmpMer2 = KochouCalc(dTmpLat);
				// Each step is a Halley step: with f = arc(φ) - target, f' = a(1 - e²)/W³ and W =
				// sqrt(1 - e²sin²φ), the step is 2fW³ / (3e²·f·sinφcosφ·W - 2a(1 - e²)).
				dDltDiv = 2 * (dTmpMer2 - dTmpMer) * Math.Pow(1 - Math.Pow(第一離心率, 2) * Math.Pow(Math.Sin(dTmpLat), 2), 1.5);
				dDltMul = 3 * Math.Pow(第一離心率, 2) * (dTmpMer2 - dTmpMer) 
					* Math.Sin(dTmpLat) * Math.Cos(dTmpLat) * Math.Sqrt(1 - Math.Pow(第一離心率, 2)  * Math.Pow(Math.Sin(dTmpLat), 2)) 
					- 2 * 長半径 * (1 - Math.Pow(第一離心率, 2));
				// The loop stops once a step changes the latitude by less than 10E-15 (that is
				// 1e-14) radians, or after 101 passes, returning the last estimate.
				dTmpLat += dDltDiv / dDltMul;
			} while (Math.Abs(dTmpLat - dDltLat) >= 10E-15 && iCou <= 100);
			return dTmpLat;
		}
		
		//
		double RadToDofun(double dRad)
		{
			double dTmpXxx = 0;
			double dTmpDeg = 0;
			double dTmpMin = 0;
			double dTmpSec = 0;
			
			// Degrees, minutes and seconds are split from the absolute value; the sign is put back
			// at the end.
			dTmpXxx = Math.Abs(dRad) * 180.0 / Math.PI;
			
			dTmpDeg = Math.Floor(dTmpXxx);
			dTmpXxx = dTmpXxx - dTmpDeg;
			dTmpXxx = dTmpXxx * 60;
			dTmpMin = Math.Floor(dTmpXxx);
			dTmpXxx = dTmpXxx - dTmpMin;
			dTmpSec = dTmpXxx * 60;
			
			switch (iType)
			{
				case 1:
					// dTmpXxx still holds the fraction of a minute here: 35.50833 degrees gives 35
					// degrees, 30 minutes and 0.5, so the result is 3530.5.
					dTmpXxx = dTmpDeg * 100 + dTmpMin + dTmpXxx;
					break;
				case 2:
					dTmpXxx = Math.Abs(dRad) * 180.0 / Math.PI;
					break;
				default:
					// Packs as DDDMMSS.sss, e.g. 139.7585 degrees gives 139·10000 + 45·100 + 30.6
					// = 1394530.6.
					dTmpXxx = dTmpDeg * 10000 + dTmpMin * 100 + dTmpSec;
					break;
			}
			// Negative radians give a negative packed value, matching how DofunToRad reads the
			// sign.
			if (dRad < 0) dTmpXxx *= -1;
			return dTmpXxx;
			
		}
	}
}
