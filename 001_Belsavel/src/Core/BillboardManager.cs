using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core {
/// <summary>
/// Updates all registered billboards at most about every 45 ms, plus once right away for any added
/// since the last update.
/// </summary>
public class BillboardManager : Singleton<BillboardManager>
{
    private HashSet<IBillboard> _billboards = new HashSet<IBillboard>();
    private HashSet<IBillboard> _recentlyAddedBillboards = new HashSet<IBillboard>();
    private Stopwatch _timer = new Stopwatch();
    private int kUpdateIntervalMs = 45; // 45 ms: roughly 22 Hz

    public void RegisterBillboard(IBillboard billboard)
    {
        // Adding a duplicate has no effect and does not restart the timer.
        if ( !_billboards.Add(billboard) ) {
            return;
        }
        
        _recentlyAddedBillboards.Add(billboard);
        
        // Start our stopwatch only if the count is 1.
        if (_billboards.Count == 1)
        {
           _timer.Reset(); // reset, cause we may have just finished
           _timer.Start();
        }
    }

    public void UnregisterBillboard(IBillboard billboard)
    {
        _billboards.Remove(billboard);
        _recentlyAddedBillboards.Remove(billboard);
        
        if (_billboards.Count == 0)
        {
            _timer.Stop();
        }
    }
    
    void LateUpdate()
    {
        // Added a stopwatch to limit frame-rate rotations since we don't need 60+ fps accuracy for simple monster hp rotation updates.
        if (_timer.ElapsedMilliseconds > kUpdateIntervalMs)
        {
            UpdateBillboards();
            // Just-added billboards were covered by the full pass, so they are cleared to avoid a
            // second update.
            _recentlyAddedBillboards.Clear();
        }
        
        if (_recentlyAddedBillboards.Count > 0)
        {
            UpdateRecentlyAddedBillboards();
            _recentlyAddedBillboards.Clear();
        }
    }
    
    void UpdateBillboards()
    {
        foreach (IBillboard billboard in _billboards)
        {
            billboard.UpdateBillboard();
        }
        
        // restart the timer
        _timer.Reset();
        _timer.Start();
    }
    
    void UpdateRecentlyAddedBillboards()
    {
        // Drawing box FIX: Manually update all billboards that we JUST added to the manager.
        // Why do we need to update them?  I havent figured it out,but it does create a drawing box effect for just the billboard if we don't.
        foreach (IBillboard billboard in _recentlyAddedBillboards)
        {
            billboard.UpdateBillboard();
        }
    }

    IEnumerator UpdateBillboardDelayed(IBillboard billboard)
    {
        int i = 0;
        while (i < 15) // only go until 15 rotations
        {
            yield return new WaitForEndOfFrame();
            billboard.UpdateBillboard();
            ++i;
        }
    }
}

}
