/*
 * Maps a ratio from 0 to 1 to a point on a polyline by distance travelled along it. Init stores,
 * for each point, the fraction of total length reached there, and with segmentCount above zero
 * resamples the path into that many even segments. GetPos interpolates between neighbouring
 * points, while Split fills Points2 with a fixed table that GetPos2 reads without interpolation.
 * Init has to run before any lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReparamaterizedPath
{
	public List<Vector3> Points;

	public List<float> Ratios;

	public float Length;

	public List<Vector3> Points2;
	public float SplitInterval =1;

	public void Init(List<Vector3> points, int segmentCount=0)
	{
		Length = 0;

		Points = points;

		Ratios = new List<float>();

		var lengths = new List<float>();

		for( int i=0 ; i<Points.Count-1 ;i++ )
		{
			var length = Vector3.Distance(Points[i],Points[i+1]);

			Length += length;
			lengths.Add(length);
		}

		float walker = 0;
		Ratios.Add(0f);

		for( int i=0 ; i<Points.Count-1 ;i++ )
		{
			walker += lengths[i];

			// E.g. segments of 3 and 1 give Length 4 and Ratios 0, 0.75, 1.
			float ratio = (walker)/Length;

			Ratios.Add (ratio);
		}


		if ( segmentCount > 0 )
		{
			var newPoints = new List<Vector3>();

			var newRatios = new List<float>();

			// Resamples at evenly spaced ratios 0 .. 1: n segments, so the path end at ratio 1 is the
			// last sample.
			for( int i = 0 ; i <= segmentCount ; i++ )
			{
				float ratio = (i*1f)/segmentCount;

				var point = GetPos(ratio);

				newPoints.Add (point);
				newRatios.Add (ratio);
			}

			Points = newPoints;

			Ratios = newRatios;

		}

	}

	public void Split(float splitInterval)
	{
		Points2 = new List<Vector3>();
		SplitInterval = splitInterval;

		// E.g. 0.3 gives 4 samples at 0, 0.25, 0.5 and 0.75; the end of the path is not sampled.
		int split = Mathf.CeilToInt(1f/splitInterval);

		for( int i = 0 ; i<split ; i++ )
		{
			float ratio = (i*1f)/split;

			var point = GetPos(ratio);

			Points2.Add (point);
		}
	}

	public Vector3 GetPos2(float ratio)
	{
		if( ratio <= 0f )
		{
			return Points[0];
		} 

		if( ratio >= 1f )
		{
			return Points[Points.Count-1];
		}   

		// The points are 1 / Points2.Count apart, which is SplitInterval only when its inverse is whole.
		int index = Mathf.Clamp( Mathf.FloorToInt(ratio*Points2.Count) , 0, Points2.Count - 1);

		return Points2[index];
	}


	public Vector3 GetPos(float ratio)
	{
		if( ratio <= 0f )
		{
			return Points[0];
		} 

		if( ratio >= 1f )
		{
			return Points[Points.Count-1];
		}   

		for ( int i =0 ; i < Ratios.Count ; i++ )
		{
			if ( ratio < Ratios[i] )
			{
				// Ratios[0] is 0 and ratio is above 0 here, so i is at least 1; with Ratios 0,
				// 0.75, 1 and ratio 0.5, i is 1 and r is 1 - 0.25 / 0.75 = 0.667.
				float r0 = Ratios[i] - Ratios[i-1];

				float r =  1f - (Ratios[i] - ratio)/r0;

				var p0 = Points[i-1];
				var p1 = Points[i];
				var p = Vector3.Lerp(p0,p1,r);

				return p;

			}
		}

		// Reached when no stored ratio exceeds the request, as when all points coincide: Length is
		// 0, and the divisions give NaN ratios that every comparison fails.
		Debug.LogError("There's something wrong : ratio="+ratio);


		return Vector3.zero;
	}
}
