using System;
using System.Collections.Generic;

/// <summary>
/// 优先级队列的模板类封装
/// </summary>
public class PriorityQueue<T> where T:IComparable
{
    protected List<T> mList;

    /// <summary>
    /// 构造函数
    /// </summary>
    public PriorityQueue()
    {
        mList = new List<T>();
    }

    /// <summary>
    /// 入队-排队
    /// </summary>
    /// <param name="element">入队的元素</param>
    /// <returns>如果元素已在队列中，则返回false, 入队成功则返回true</returns>
    public bool Enqueue(T element)
    {
        // Contains uses Equals, so an element already queued is rejected. The whole list is
        // re-sorted on every add, ascending by CompareTo, which keeps the smallest element at
        // index 0.
        if (!mList.Contains(element))
        {
            mList.Add(element);
            mList.Sort();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 出队
    /// </summary>
    /// <returns>返回出队初的元素</returns>
    public T Dequeue()
    {
        // An empty queue throws ArgumentOutOfRangeException here and in Peek, so check Empty()
        // first.
        T element = mList [0];
        mList.Remove(element);
        return element;
    }

    /// <summary>
    /// 获取队首元素
    /// </summary>
    /// <returns>返回队首元素</returns>
    public T Peek()
    {
        return mList [0];
    }

    /// <summary>
    /// 判断队列是否为空
    /// </summary>
    /// <returns>空返回true，否则返回flase</returns>
    public bool Empty()
    {
        return mList.Count == 0;
    }
}
