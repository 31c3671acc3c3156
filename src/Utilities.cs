/*
 * checkDepthBand always returns NaN, so callers get no band result.
 */
using System;
using Microsoft.SPOT;

namespace abstractState
{
  public class Utilities
  {
    public static double checkDepthBand()
    {
      return Double.NaN;
    }


  }
}
