using UnityEngine;

public class ShowBulletData{
	public ShowBulletData(){
		
	}
	/// <summary>
	/// 子弹Id
	/// </summary>
	/// <value>The I.</value>
	public int Id { get; set; }
	/// <summary>
	/// 实体Id
	/// </summary>
	/// <value>The entity identifier.</value>
	public int EntityId { get; set; }
	/// <summary>
	/// 起点坐标
	/// </summary>
	/// <value>The position.</value>
	public Vector3 SourcePosition { get; set; }

	/// <summary>
	/// 终点坐标
	/// </summary>
	/// <value>The position.</value>
	public Vector3 TargetPosition { get; set; }
	/// <summary>
	/// 炮弹外形ID
	/// </summary>
	/// <value>The I.</value>
	public int BulletID { get; set; }

	/// <summary>
	/// Used with SourcePosition and TargetPosition to move the projectile.
	/// </summary>
	public float Speed { get; set; }

	/// <summary>
	/// UI 父节点
	/// </summary>
	/// <value>The parent.</value>
	public GameObject Parent { get; set; }

	/// <summary>
	/// Position under Parent, for projectiles shown inside the UI.
	/// </summary>
	public Vector3 LocalPosition { get; set; }


}
