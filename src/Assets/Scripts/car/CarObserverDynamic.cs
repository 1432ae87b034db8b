/*
 * Camera step with two modes. At viewStep 0 it starts just above the road at the racer's next
 * waypoint and slides across while watching the car. Later steps look at the racer's view point,
 * which is moved to lookAtPosition.
 */
using System;
using UnityEngine;

[Serializable]
public class CarObserverDynamic : CarObserverPath {
    public override void Enter(Transform target) {
        base.Enter(target);
        var rm = RaceManager.instance;
        if (viewStep == 0) {
            var racer = rm.racer;
            lookatTransform = racer.carTransform;
            var point = rm.racer.WayAwareness.current.Next.StartPoint;
            var startPosition = point.position;
            //垂直方向射线
            var offsetY = RaceUtils.CaculateDistanceToCollider(startPosition + Vector3.up * 50f - point.right * 2,
                -Vector3.up, RaceConst.LAYER_ROAD, 200);
            // The ray starts 50 units up, so a hit distance offsetY puts the camera about 2 units
            // above the road. For example, offsetY 50 gives 2 above startPosition.
            positionTo = positionFrom = startPosition + Vector3.up * (52f - offsetY);
            //横方向射线
            positionTo += (-point.right + point.forward * rm.raceway.racingReverse) * rm.raceway.RoadWidth * 0.2f;
        }
        else {
            lookatTransform = rm.racer.viewPoint;
            lookatTransform.localPosition = lookAtPosition;
        }
    }
}
