/*
 * Maps grid points to shared Intersection instances, created lazily on first lookup, and records
 * which intersection each vehicle is currently in. Entering a new grid point releases the vehicle
 * from its previous intersection first. Right-of-way questions are delegated to that intersection.
 */
using System.Collections.Generic;
using Belsavel.Core;


namespace Belsavel.Game
{
	public class IntersectionManager
	{
		private Dictionary<IVehicle, Intersection> _vehicles;
		private Dictionary<IntVector2, Intersection> _intersections;

		public IntersectionManager()
		{
			_vehicles = new Dictionary<IVehicle, Intersection>();
			_intersections = new Dictionary<IntVector2, Intersection>();
		}

		public void Reset() {
			_vehicles.Clear();
			_intersections.Clear();
		}

		public void EnterIntersection(IVehicle vehicle)
		{
			// GetIntersection reads the vehicle's current GridPoint, so entering from a new cell
			// adds a new Intersection entry.
			var intersection = GetIntersection(vehicle);
			if (_vehicles.ContainsKey(vehicle))
			{
				Intersection oldIntersection = _vehicles[vehicle];
				// Re-entering the same intersection skips Exit, and Intersection.Enter ignores the
				// duplicate, so the vehicle keeps its queue place.
				if (intersection != oldIntersection)
				{
					oldIntersection.Exit(vehicle);
				}
			}
			_vehicles[vehicle] = intersection;
			intersection.Enter(vehicle);
		}

		public void ExitIntersection(IVehicle vehicle)
		{
			if (_vehicles.ContainsKey(vehicle))
			{
				_vehicles[vehicle].Exit(vehicle);
				_vehicles.Remove(vehicle);
			}
		}

		public bool HasRightOfWay(IVehicle vehicle)
		{
			// A vehicle not registered in any intersection is never blocked.
			return !_vehicles.ContainsKey(vehicle) || _vehicles[vehicle].HasRightOfWay(vehicle);
		}

		public Intersection GetIntersection(IVehicle vehicle)
		{
			var point = vehicle.GridPoint;
			if (!_intersections.ContainsKey(point))
			{
				_intersections[point] = new Intersection();
			}
			return _intersections[point];
		}

	}

}
