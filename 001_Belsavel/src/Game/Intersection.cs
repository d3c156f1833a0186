/*
 * Tracks the vehicles inside one intersection and grants right of way in arrival order. Enter
 * queues a vehicle only if it is not already present. Exit removes a vehicle and prunes departed
 * vehicles from the queue front.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;


namespace Belsavel.Game
{
public class Intersection
{
	private HashSet<IVehicle> _vehicles;
	private Queue<IVehicle> _queue;

	public Intersection()
	{
		_vehicles = new HashSet<IVehicle>();
		_queue = new Queue<IVehicle>();
	}

	public void Enter(IVehicle vehicle)
	{
		if (!_vehicles.Contains(vehicle))
		{
			_vehicles.Add(vehicle);
			_queue.Enqueue(vehicle);
		}
	}

	public void Exit(IVehicle vehicle)
	{
		_vehicles.Remove(vehicle);
		// Only the front is pruned, so departed vehicles deeper in the queue stay until they reach
		// the head.
		while (_queue.Count > 0 && !_vehicles.Contains(_queue.Peek()))
		{
			_queue.Dequeue();
		}
	}

	public bool HasRightOfWay(IVehicle vehicle)
	{
		return _vehicles.Count == 0 || _queue.Peek() == vehicle;
	}

}
}
