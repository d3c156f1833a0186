/*
 * Keeps a random share of the registered effect objects active and disables the rest. Register and
 * Unregister only mark the set dirty, so any number of changes in one frame lead to a single
 * reshuffle in the next Update. That reshuffle copies the set into a list, shuffles it, and
 * enables only the first part of it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectsDetailManager : Singleton<EffectsDetailManager> {

    public float defaultActiveEffects = 0.25f;
    public float maxActiveEffects = 0.5f;
    public float minActiveEffects;

    float _currentActiveEffects;
    bool _isDirty;

    HashSet<EffectsDetail> _registeredObjects = new HashSet<EffectsDetail>();
    List<EffectsDetail> _orderedList;

	void Awake()
    {
        // The active fraction starts at defaultActiveEffects, and nothing in this class changes it
        // later.
        _currentActiveEffects = defaultActiveEffects;
        _orderedList = new List<EffectsDetail>();
    }

    public void Register(EffectsDetail obj)
    {
        _registeredObjects.Add(obj);
        Dirty();
    }

    public void Unregister(EffectsDetail obj)
    {
        _registeredObjects.Remove(obj);
        Dirty();
    }

    void Update() {
        if(_isDirty) {
            RedistributeEffects();
            _isDirty = false;
        }
    }

    void Dirty()
    {
        _isDirty = true;
    }

    void RedistributeEffects()
    {
        // The cast truncates toward zero: a fraction of 0.25 with 10 objects gives 2.5, so 2
        // objects stay enabled; with fewer than 4 objects, none are enabled.
        int numEnabled = (int)(_currentActiveEffects * _registeredObjects.Count);

        _orderedList.Clear();
        var iterator = _registeredObjects.GetEnumerator();
        while(iterator.MoveNext()) {
            EffectsDetail obj = iterator.Current;
            _orderedList.Add(obj);
        }

        // Each pass swaps two randomly chosen positions, once per element. Unity's integer
        // Random.Range excludes its upper bound, so both indices stay inside the list.
        for(var j = 0; j < _orderedList.Count; j++) {
            int i = Random.Range(0, _registeredObjects.Count);
            int randomIndex = Random.Range(0, _registeredObjects.Count);

            var temp = _orderedList[i];
            _orderedList[i] = _orderedList[randomIndex];
            _orderedList[randomIndex] = temp;
        }

        for(int i = 0; i < _orderedList.Count; i++) {
            // Objects at positions below numEnabled are shown and all others are hidden, so
            // exactly numEnabled objects end up active.
            _orderedList[i].gameObject.SetActive( i < numEnabled );
        }
    }

}
