using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 随机数管理
/// </summary>
public class RandomMgr
{
    private RandomMgr()
    {
    }

    /// <summary>
	/// 包含最小值min和最大值max
	/// </summary>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
    public static int RandomInt(int min, int max)
    {
        // Unity's int Range excludes max, so adding 1 makes max reachable. For example, (1, 3)
        // yields 1, 2 or 3.
        return Random.Range(min, max + 1);
    }


    /// <summary>
    /// 随机整数数组（包含最小值min和最大值max）
    /// </summary>
    /// <returns>The int.</returns>
    /// <param name="val"></param>
    public static int RandomInt(params int[] val)
    {
        // Values are read as min/max pairs. One pair is chosen uniformly, then a value inside it.
        // An odd count logs an error and returns 0.
        var len = val.Length;
        if (len % 2 != 0)
        {
            Debug.LogError("随机范围个数错误！");
            return 0;
        }
        if (len == 2)
        {
            return RandomInt(val[0], val[1]);
        }
        var index = Random.Range(0, len / 2);
        return RandomInt(val[index * 2], val[index * 2 + 1]);
    }

    /// <summary>
    /// 在精度范围内随机小数（包含最小值min，最大值max）
    /// </summary>
    /// <param name="min">Minimum.</param>
    /// <param name="max">Max.</param>
    /// <param name="precision">Precision.</param>
    public static float RandomFloat(float min, float max, int precision = 2)
    {
        var pow = (int)Mathf.Pow(10, precision);
        var startInt = Mathf.FloorToInt(min * pow);
        var endInt = Mathf.FloorToInt(max * pow);
        // This works on a grid of 10^precision steps. With (0, 1, 2) it picks one of 0.00 to 1.00.
        // A float Range can return exactly 1, which would give one step above max, so the step is
        // capped at max.
        return Mathf.Min(endInt, startInt + Mathf.FloorToInt((endInt - startInt + 1) * (Random.Range(0f, 1f)))) / (float)pow;
    }

    /// <summary>
    /// 随机小数数组（包含最小值min和最大值max）
    /// </summary>
    /// <returns>The float.</returns>
    /// <param name="val"></param>
    public static float RandomFloat(float[] val, int precision = 2)
    {
        var len = val.Length;
        if (len % 2 != 0)
        {
            Debug.LogError("随机范围个数错误！");
            return 0;
        }
        if (len == 2)
        {
            return RandomFloat(val[0], val[1], precision);
        }
        var index = Random.Range(0, len / 2);
        return RandomFloat(val[index * 2], val[index * 2 + 1], precision);
    }

    /// <summary>
    /// 根据概率判定
    /// </summary>
    public static bool Probably(float pro)
    {
        if (pro <= 0)
        {
            return false;
        }
        if (pro >= 1)
        {
            return true;
        }
        // Inputs of 0 or less always fail, and 1 or more always succeed.
        return Random.Range(0f, 1f) <= pro;
    }

    /// <summary>
    /// 根据各项权重概率获取项的index
    /// </summary>
    /// <param name="pros">各项概率</param>
    /// <param name="normalize">是否归一化</param>
    /// <param name="precision">精度小数级</param>
    public static int GetOneByPros(float[] pros, bool normalize = true, int precision = 2)
    {
        if (normalize)
        {
            // Normalization divides the caller's array in place. All-zero weights divide by zero.
            pros = NormalizeProps(pros);
        }
        var rand = RandomFloat(0, 1, precision);
        var gate = 0f;
        for (var i = 0; i < pros.Length; i++)
        {
            gate += pros[i];
            if (rand <= gate)
            {
                return i;
            }
        }
        // Fallback for a draw above the running sum, which rounding can cause: the last index that
        // still has a weight.
        var last = pros.Length - 1;
        while (last > 0 && pros[last] <= 0)
        {
            last--;
        }
        return last;
    }

    /// <summary>
    /// 根据各项权重概率获取项的index（返回固定数量的index）
    /// </summary>
    /// <param name="pros">各项概率</param>
    /// <param name="resNum">返回个数</param>
    /// <param name="repeat">结果是否可以重复</param>
    /// <param name="precision">精度小数级</param>
    public static int[] GetByPros(float[] pros, int resNum = 1, bool repeat = false, int precision = 2)
    {
        var result = new List<int>();
        // The draws work on a copy, so the caller's weights stay as they were.
        pros = (float[])pros.Clone();
        // Without repeats, asking for more results than weights returns an empty array.
        if (resNum <= pros.Length || repeat)
        {
            if (repeat)
            {
                pros = NormalizeProps(pros);
            }
            var index = 0;
            for (var i = 0; i < resNum; i++)
            {
                if (repeat)
                {
                    index = GetOneByPros(pros, false, precision);
                }
                else
                {
                    index = GetOneByPros(pros, true, precision);
                    // Zeroing the picked weight and renormalizing makes it impossible to pick that
                    // index again.
                    pros[index] = 0;
                }
                result.Add(index);
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// 归一化
    /// </summary>
    static float[] NormalizeProps(float[] pros)
    {
        var total = 0f;
        foreach (var pro in pros)
        {
            total += pro;
        }
        for (int i = 0; i < pros.Length; i++)
        {
            pros[i] /= total;
        }
        return pros;
    }
}
