/*
 * Scrolls a map object by dragging along one axis, chosen by the inspector, every frame from
 * Update. While the primary mouse button is held, the object follows the pointer. It keeps the
 * pointer-to-map offset captured while the button was up or when the touch count last changed. On
 * release it gets a Rigidbody2D velocity from the raw mouse axis times force, which gives a fling.
 * Anchors clamp the position hard to 0.1 units inside them. While the button is up and the map is
 * past a move bound, its velocity is zeroed and it is lerped back toward that bound.
 */
using UnityEngine;

/// <summary>
/// Picks which axis SwipeMap1 scrolls along; Update checks it every frame to choose the X or Y
/// routine.
/// </summary>
public enum StypeSwipe{
	X,
	Y
}

public class SwipeMap1 : MonoBehaviour
{

	public StypeSwipe	stypeSwipe;
	/// <summary>
	/// Lerp rate for springing back, used as t = Time.deltaTime * speed; with speed 5 at 50 fps, t
	/// is 0.1, so the map covers a tenth of the remaining gap per frame.
	/// </summary>
	[SerializeField]
	float				speed;
	/// <summary>
	/// Multiplies the raw per-frame mouse axis on release to set the fling velocity.
	/// </summary>
	[SerializeField]
	float				force;
	/// <summary>
	/// The object being moved; it needs a Rigidbody2D, which is fetched on every fling and
	/// spring-back.
	/// </summary>
	[SerializeField]
	GameObject			selectMapObject;
	/// <summary>
	/// Hard limits; in Y mode posAnchorLeft is the lower bound and posAnchorRight the upper one.
	/// </summary>
	[SerializeField]
	Transform 			posAnchorLeft;
	[SerializeField]
	Transform 			posAnchorRight;
	/// <summary>
	/// Soft limits, checked only while the button is up; past them the map is eased back onto the
	/// bound it crossed.
	/// </summary>
	[SerializeField]
	Transform 			posMoveLeft;
	[SerializeField]
	Transform 			posMoveRight;
	Vector3 			positionMouseDown;
	Vector3 			thisPos;
	/// <summary>
	/// Pointer-minus-map offset along the axis, kept so dragging moves the map by the pointer's
	/// travel instead of snapping the map's origin to the pointer.
	/// </summary>
	float 				yFloat;
	float 				xFloat;
	/// <summary>
	/// Last seen touch count; when it changes the offset is captured again, so adding or lifting a
	/// finger doesn't make the map jump.
	/// </summary>
	int 				touchIndex;

	void Update ()
	{
		if(stypeSwipe == StypeSwipe.X)
		{
			ScrollMapTouchX();
		}else{
			ScrollMapTouchY();
		}
	}

	void ScrollMapTouchX()
	{

		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		if(Input.touchCount != touchIndex)
		{
			touchIndex = Input.touchCount;
			xFloat = mousePos.x - selectMapObject.transform.position.x;
		}

		// Button up: keep refreshing the offset so the next press starts from the current spot,
		// and spring back if past a move bound.
		if (!Input.GetMouseButton(0)){
			//agarrar posición para mover el mapa al llegar a un límite que no se vea warura brusca

			xFloat = mousePos.x - selectMapObject.transform.position.x;

			if(selectMapObject.transform.position.x > posMoveRight.position.x || selectMapObject.transform.position.x < posMoveLeft.position.x)
			{
				CheckPosMapX();
			}
			
		}else{
			
			// Drag only while strictly between the anchors; e.g. pointer at 5 and map at 3 give
			// offset 2, and moving the pointer to 7 puts the map at 5.
			if(selectMapObject.transform.position.x > posAnchorLeft.position.x)
			{
				if(selectMapObject.transform.position.x < posAnchorRight.transform.position.x)
				{
					
					selectMapObject.transform.position = new Vector3(mousePos.x - xFloat, selectMapObject.transform.position.y, selectMapObject.transform.transform.position.z);
					
				}
			}						
		}
		
		// The clamp runs every frame after the drag, so a fast drag past an anchor is pulled back
		// within the same frame.
		CheckPosAnchorX();

		// On release inside the anchors, the raw Mouse X delta times force becomes the horizontal
		// velocity, and the vertical velocity is set to zero.
		if (Input.GetMouseButtonUp(0))
		{ 		
			if(selectMapObject.transform.position.x > posAnchorLeft.position.x)
			{
				if(selectMapObject.transform.position.x < posAnchorRight.transform.position.x)
				{			
					selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Input.GetAxisRaw("Mouse X") * force, 0);		
				}
			}
		}
	}

	/// <summary>
	/// Same steps as ScrollMapTouchX, but the offset is not captured again when the touch count
	/// changes.
	/// </summary>
	void ScrollMapX()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		if (!Input.GetMouseButton(0)){
			//agarrar posición para mover el mapa al llegar a un límite que no se vea warura brusca

			xFloat = mousePos.x - selectMapObject.transform.position.x;

			if(selectMapObject.transform.position.x > posMoveRight.position.x || selectMapObject.transform.position.x < posMoveLeft.position.x)
			{
				CheckPosMapX();
			}
			
		}else{
			
			if(selectMapObject.transform.position.x > posAnchorLeft.position.x)
			{
				if(selectMapObject.transform.position.x < posAnchorRight.transform.position.x)
				{
					
					selectMapObject.transform.position = new Vector3(mousePos.x - xFloat, selectMapObject.transform.position.y, selectMapObject.transform.transform.position.z);
					
				}
			}						
		}
		
		CheckPosAnchorX();

		if (Input.GetMouseButtonUp(0))
		{		
			if(selectMapObject.transform.position.x > posAnchorLeft.position.x)
			{
				if(selectMapObject.transform.position.x < posAnchorRight.transform.position.x)
				{			
					selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Input.GetAxisRaw("Mouse X") * force, 0);		
				}
			}
		}
	}

	/// <summary>
	/// Puts the map 0.1 inside the crossed anchor; that margin keeps the strict checks in the drag
	/// and fling branches true, so input works again on the next frame.
	/// </summary>
	void CheckPosAnchorX()
	{
		if(selectMapObject.transform.position.x < posAnchorLeft.position.x)
		{
			Vector3 temp = selectMapObject.transform.position;
			selectMapObject.transform.position = new Vector3(posAnchorLeft.position.x + .1f, temp.y, temp.z);			
		}else if(selectMapObject.transform.position.x > posAnchorRight.position.x)
		{
			Vector3 temp = selectMapObject.transform.position;
			selectMapObject.transform.position = new Vector3(posAnchorRight.position.x - .1f, temp.y, temp.z);						
		}
	}

	/// <summary>
	/// Called only with the button up; picks the bound that was passed and eases toward it.
	/// </summary>
	void CheckPosMapX()
	{
		if(selectMapObject.transform.position.x < posMoveLeft.position.x)
		{
			MoveFlowPos(posMoveLeft.position);
		}else if(selectMapObject.transform.position.x > posMoveRight.position.x)
		{
			MoveFlowPos(posMoveRight.position);
		}
	}

	/// <summary>
	/// Y counterpart of ScrollMapTouchX; posAnchorRight is the top limit and posAnchorLeft the
	/// bottom, so the comparisons are flipped.
	/// </summary>
	void ScrollMapTouchY()
	{

		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		if(Input.touchCount != touchIndex)
		{
			touchIndex = Input.touchCount;
			yFloat = mousePos.y - selectMapObject.transform.position.y;
		}

		if (!Input.GetMouseButton(0)){
			//agarrar posición para mover el mapa al llegar a un límite que no se vea warura brusca
			
			yFloat = mousePos.y - selectMapObject.transform.position.y;
			
			if(selectMapObject.transform.position.y > posMoveRight.position.y || selectMapObject.transform.position.y < posMoveLeft.position.y)
			{
				CheckPosMapY();
			}
			
		}else{
			
			if(selectMapObject.transform.position.y < posAnchorRight.position.y)
			{
				if(selectMapObject.transform.position.y > posAnchorLeft.transform.position.y)
				{
					
					selectMapObject.transform.position = new Vector3(selectMapObject.transform.position.x, mousePos.y - yFloat, selectMapObject.transform.transform.position.z);
					
				}
			}						
		}
		
		CheckPosAnchorY();

		if (Input.GetMouseButtonUp(0))
		{		
			if(selectMapObject.transform.position.y < posAnchorRight.position.y)
			{
				if(selectMapObject.transform.position.y > posAnchorLeft.transform.position.y)
				{			
					selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, Input.GetAxisRaw("Mouse Y") * force);		
				}
			}
		}
	}

	/// <summary>
	/// Y counterpart of ScrollMapX, with no offset capture on a touch-count change.
	/// </summary>
	void ScrollMapY()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		if (!Input.GetMouseButton(0)){
			//agarrar posición para mover el mapa al llegar a un límite que no se vea warura brusca
			
			yFloat = mousePos.y - selectMapObject.transform.position.y;
			
			if(selectMapObject.transform.position.y > posMoveRight.position.y || selectMapObject.transform.position.y < posMoveLeft.position.y)
			{
				CheckPosMapY();
			}
			
		}else{
			
			if(selectMapObject.transform.position.y < posAnchorRight.position.y)
			{
				if(selectMapObject.transform.position.y > posAnchorLeft.transform.position.y)
				{
					
					selectMapObject.transform.position = new Vector3(selectMapObject.transform.position.x, mousePos.y - yFloat, selectMapObject.transform.transform.position.z);
					
				}
			}						
		}
		
		CheckPosAnchorY();

		if (Input.GetMouseButtonUp(0))
		{		
			if(selectMapObject.transform.position.y < posAnchorRight.position.y)
			{
				if(selectMapObject.transform.position.y > posAnchorLeft.transform.position.y)
				{			
					selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, Input.GetAxisRaw("Mouse Y") * force);		
				}
			}
		}
	}

	void CheckPosAnchorY()
	{
		if(selectMapObject.transform.position.y > posAnchorRight.position.y)
		{
			Vector3 temp = selectMapObject.transform.position;
			selectMapObject.transform.position = new Vector3(temp.x, posAnchorRight.position.y - .1f, temp.z);			
		}else if(selectMapObject.transform.position.y < posAnchorLeft.position.y)
		{
			Vector3 temp = selectMapObject.transform.position;
			selectMapObject.transform.position = new Vector3(temp.x, posAnchorLeft.position.y + .1f, temp.z);						
		}
	}

	void CheckPosMapY()
	{
		if(selectMapObject.transform.position.y < posMoveLeft.position.y)
		{			
			MoveFlowPos(posMoveLeft.position);
		}else if(selectMapObject.transform.position.y > posMoveRight.position.y)
		{		
			MoveFlowPos(posMoveRight.position);
		}
	}

	/// <summary>
	/// Zeroes the fling velocity so it doesn't keep pushing against the pull, then moves a fraction
	/// of the way to the target; Lerp clamps t at 1, so a large deltaTime*speed snaps straight onto
	/// it.
	/// </summary>
	void MoveFlowPos(Vector3 posTarget)
	{
		selectMapObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);		
		selectMapObject.transform.position = Vector3.Lerp(selectMapObject.transform.position, posTarget, Time.deltaTime * speed);
	}
}
