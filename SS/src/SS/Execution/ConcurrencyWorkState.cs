/*
 * Lists a concurrent work item's lifecycle states, each pinned to an explicit integer value.
 */
using System.Collections.Concurrent;

namespace SS.Execution {
  public enum ConcurrencyWorkState {
    Created = 0,
    Queued = 1,
    Running = 2,
    Blocked = 3,
    Completed = 4,
    Canceled = 5,
    Faulted = 6,
    Waiting = 7,
    Released = 8,
  }
}
