namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
  /// <summary>
  /// Quick sort of a value array, moving a companion array along with it
  /// </summary>
  public class QSort
  {
    public QSort()
    {
    }

    /// <summary>
    /// Sorts the values in descending order and moves the indices along
    /// </summary>
    /// <param name="values">values to sort</param>
    /// <param name="indices">companion indices</param>
    /// <param name="lo0">lower bound</param>
    /// <param name="hi0">upper bound</param>
    public virtual void qSort(double[] values, int[] indices, int lo0, int hi0)
    {
      // Hoare-style partition around the middle value; the index array is swapped in step so each
      // value keeps its original position tag.
      int lo = lo0;
      int hi = hi0;

      if (hi0 > lo0)
      {
        double mid = values[(lo0 + hi0) / 2];

        while (lo <= hi)
        {
          // Comparisons using greater-than place larger values first, giving descending order;
          // bounds are inclusive.
          while (lo < hi0 && values[lo] > mid)
            lo++;

          while (hi > lo0 && values[hi] < mid)
            hi--;

          if (lo <= hi)
          {
            double tempValue = values[lo];
            int tempIndex = indices[lo];
            values[lo] = values[hi];
            indices[lo] = indices[hi];
            values[hi] = tempValue;
            indices[hi] = tempIndex;
            lo++;
            hi--;
          }
        }

        if (lo0 < hi)
          qSort(values, indices, lo0, hi);

        if (lo < hi0)
          qSort(values, indices, lo, hi0);
      }
    }

    /// <summary>
    /// Sorts the values and moves the companion values along
    /// </summary>
    /// <param name="values">values to sort</param>
    /// <param name="companion">companion values</param>
    /// <param name="lo0">lower bound</param>
    /// <param name="hi0">upper bound</param>
    /// <param name="order">1 for descending, otherwise ascending</param>
    public virtual void qSort(double[] values, double[] companion, int lo0, int hi0, int order)
    {
      // Same partition as the index overload; the comparisons flip for ascending order when order
      // is not 1.
      int lo = lo0;
      int hi = hi0;

      if (hi0 > lo0)
      {
        double mid = values[(lo0 + hi0) / 2];

        while (lo <= hi)
        {
          if (order == 1)
          {
            while (lo < hi0 && values[lo] > mid)
              lo++;

            while (hi > lo0 && values[hi] < mid)
              hi--;
          }
          else
          {
            while (lo < hi0 && values[lo] < mid)
              lo++;

            while (hi > lo0 && values[hi] > mid)
              hi--;
          }

          if (lo <= hi)
          {
            double tempValue = values[lo];
            double tempCompanion = companion[lo];
            values[lo] = values[hi];
            companion[lo] = companion[hi];
            values[hi] = tempValue;
            companion[hi] = tempCompanion;
            lo++;
            hi--;
          }
        }

        if (lo0 < hi)
          qSort(values, companion, lo0, hi, order);

        if (lo < hi0)
          qSort(values, companion, lo, hi0, order);
      }
    }
  }
}
