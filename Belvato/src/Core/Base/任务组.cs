using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Belvato.Core.Base
{
    /// <summary>
    /// 并行任务处理:依据并行数量建立任务组
    /// </summary>
    public class 任务组
    {
        /// <summary>
        /// 任务组:并行任务
        /// </summary>
        public List<Task> 任务数组 { get; protected set; }

        /// <summary>
        /// 构造:任务组
        /// </summary>
        /// <param name="响应取消"></param>
        public 任务组(bool 响应取消 = false)
        {
            // 取消标记 stays null unless cancelling was asked for; 已被取消 and 取消任务 then throw
            // NullReferenceException.
            任务数组 = new List<Task>(0);
            if (响应取消) { this.取消标记 = new CancellationTokenSource(); }
        }

        /// <summary>
        /// 构造:任务组
        /// </summary>
        /// <param name="响应取消"></param>
        public 任务组(int 任务数量, bool 响应取消 = false)
        {
            任务数组 = new List<Task>(任务数量);
            if (响应取消) { this.取消标记 = new CancellationTokenSource(); }
        }

        /// <summary>
        /// 任务取消标记
        /// </summary>
        private CancellationTokenSource 取消标记 { get; set; }

        /// <summary>
        /// 任务取消标识
        /// </summary>
        public bool 已被取消 => 取消标记.Token.IsCancellationRequested;

        /// <summary>
        /// 任务操作:取消任务
        /// </summary>
        public void 取消任务()
        {
            this.取消标记.Cancel();
        }

        /// <summary>
        /// 开始任务:这些开始的任务不响应取消
        /// </summary>
        /// <param name="任务委托"></param>
        public void 开始任务(Action 任务委托)
        {
            // Each task is started before it is added; the list is not locked, so tasks should be
            // started from one thread.
            Task 任务 = new Task(任务委托);
            任务.Start();
            任务数组.Add(任务);
        }

        /// <summary>
        /// 开始任务:针不同输出任务索引
        /// </summary>
        /// <param name="任务索引"></param>
        /// <param name="任务委托"></param>
        public void 开始任务(int 任务索引, Action<int> 任务委托)
        {
            // The index is captured per call, so each task sees its own value rather than a shared
            // loop variable.
            Task 任务 = new Task(() => { 任务委托(任务索引); });
            任务.Start();
            任务数组.Add(任务);
        }

        /// <summary>
        /// 等待任务:等待全部完成，若执行取消则返回 false
        /// </summary>
        public bool 等待全部()
        {
            if (this.取消标记 != null)
            {
                try
                {
                    // Cancelling only ends the wait and makes this return false; the running tasks
                    // keep going, since they never receive the token.
                    Task.WaitAll(this.任务数组.ToArray(), this.取消标记.Token);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
            else
            {
                Task.WaitAll(this.任务数组.ToArray());
            }
            return true;
        }

        /// <summary>
        /// 等待任务:毫秒超时取消，若执行取消则返回 false
        /// </summary>
        /// <param name="超时毫秒"></param>
        public bool 等待全部(int 超时毫秒)
        {
            if (this.取消标记 != null)
            {
                try
                {
                    // A timeout or cancelling gives false.
                    if (!Task.WaitAll(this.任务数组.ToArray(), 超时毫秒, this.取消标记.Token)) { return false; }
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
            else
            {
                if (!Task.WaitAll(this.任务数组.ToArray(), 超时毫秒)) { return false; }
            }
            return true;
        }

        /// <summary>
        /// 等待任务:时间超时取消
        /// </summary>
        /// <param name="超时间隔"></param>
        public void 等待全部(TimeSpan 超时间隔)
        {
            // Whether the timeout was reached is not reported.
            Task.WaitAll(this.任务数组.ToArray(), 超时间隔);
        }

        /// <summary>
        /// 等待任务:等待部分完成，若执行取消则返回 false
        /// </summary>
        public bool 等待部分()
        {
            if (this.取消标记 != null)
            {
                try
                {
                    // Returns after the first task finishes; the others keep running.
                    Task.WaitAny(this.任务数组.ToArray(), this.取消标记.Token);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
            else
            {
                Task.WaitAny(this.任务数组.ToArray());
            }
            return true;
        }

        /// <summary>
        /// 等待任务:毫秒超时取消，若执行取消则返回 false
        /// </summary>
        /// <param name="超时毫秒"></param>
        public bool 等待部分(int 超时毫秒)
        {
            if (this.取消标记 != null)
            {
                try
                {
                    if (Task.WaitAny(this.任务数组.ToArray(), 超时毫秒, this.取消标记.Token) < 0) { return false; }
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
            else
            {
                // If the timeout runs out, this returns false.
                if (Task.WaitAny(this.任务数组.ToArray(), 超时毫秒) < 0) { return false; }
            }
            return true;
        }

        /// <summary>
        /// 等待任务:时间超时取消
        /// </summary>
        /// <param name="超时间隔"></param>
        public void 等待部分(TimeSpan 超时间隔)
        {
            Task.WaitAny(this.任务数组.ToArray(), 超时间隔);
        }
    }
}
