/*
 * Static helpers that rearrange a flat list of slot values into nested arrays, queues and stacks.
 */
using System.Collections.Generic;

public class SlotTools
{
    /// <summary>
    /// order[i] gives the outer and inner index for list[i], and each value is stored minus one.
    /// For example, list[0] = 4 with order[0] = {2, 1} sets data[2][1] = 3. Cells that are never
    /// filled stay 0.
    /// </summary>
    public static int[][] DataToArray(List<int> list, int[][] order)
    {
        int v = 0, r = 1;
        int[][] data = new int[5][];

        for (int i = 0; i < data.Length; i++) data[i] = new int[3];

        for (int i = 0; i < list.Count; i++)
            data[order[i][v]][order[i][r]] = list[i] - 1;

        return data;
    }

    public static Queue<int>[] ArrayToList(int[][] data)
    {
        Queue<int>[] queue = new Queue<int>[data.Length];

        for (int i = 0; i < queue.Length; i++) queue[i] = new Queue<int>(data[i]);

        return queue;
    }

    /// <summary>
    /// Writes data row by row into the caller's order array, then pushes each row from last to
    /// first so that Pop returns index 0 first.
    /// </summary>
    public static Stack<int>[] DataToList(List<int> data, int[,] order)
    {
        for (int i = 0; i < data.Count; i++)
            order[i / (order.GetLength(1)), i % (order.GetLength(1))] = data[i];

        Stack<int>[] queue = new Stack<int>[order.GetLength(0)];

        for (int i = 0; i < queue.Length; i++)
        {
            queue[i] = new Stack<int>();
            for (int j = order.GetLength(1) - 1; j >= 0; j--) queue[i].Push(order[i, j]);
        }


        return queue;
    }

}
