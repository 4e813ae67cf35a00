// ThrowingScript.cs

using UnityEngine;

/// <summary>
/// Each left click spawns a copy of ThrowingObject at this object's position and pushes it with an
/// impulse so it flies an arc at ThrowingAngle degrees onto TargetObject.
/// </summary>
public class ThrowingScript : MonoBehaviour
{
    // 射出するオブジェクト
    [SerializeField, Tooltip("射出するオブジェクトをここに割り当てる")]
    private GameObject ThrowingObject;

    // 標的のオブジェクト
    [SerializeField, Tooltip("標的のオブジェクトをここに割り当てる")]
    private GameObject TargetObject;

    /// 射出する角度
    [SerializeField, Range(0f, 90f), Tooltip("射出する角度")]
    private float ThrowingAngle;

    // Start is called before the first frame update
    void Start()
    {
        // Colliderを取得して、trueにする
        Collider collider = this.GetComponent<Collider>();
        if (collider != null)
        {
            collider.isTrigger = true; // Triggerに変更
        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetMouseButtonDown is true only on the frame the button goes down, so holding it throws
        // once.
        if(Input.GetMouseButtonDown(0))
        {
            this.ThrowingBall();
        }
    }

    private void ThrowingBall()
    {
        // 射出するオブジェクトと標的のオブジェクトが設定されているか？
        if (this.ThrowingObject != null && this.TargetObject != null)
        {
            // 射出するオブジェクトを、自身の位置に回転して生成する
            GameObject ball = GameObject.Instantiate(this.ThrowingObject, this.transform.position, Quaternion.Euler(0, 180f, 0));

            // 標的の位置
            Vector3 pointB = this.TargetObject.transform.position;
            // 射出する角度
            float angle = this.ThrowingAngle;

            Vector3 velocity = CalculateVelocity(this.transform.position, pointB, angle);

            // 作ったボールにVelocityを与えて飛ばす(飛距離 * Massを掛けることで質量による誤差をなくす)
            Rigidbody rigidbody = ball.GetComponent<Rigidbody>();
            // An impulse changes velocity by force divided by mass, so scaling by mass gives the
            // ball exactly the computed velocity change whatever its mass.
            rigidbody.AddForce(velocity * rigidbody.mass, ForceMode.Impulse);
        }
        else
        {
            // Raised from Update, so each click while either reference is unassigned raises it
            // again.
            throw new System.Exception("射出するオブジェクトまたは標的のオブジェクトが未設定です。");
        }
    }

    //初速度を求める関数
    Vector3 CalculateVelocity(Vector3 pointA, Vector3 pointB, float angle)
    {
        // Radianに変換
        float rad = angle * Mathf.PI / 180;

        //AB間の水平距離を求める
        float distance = Vector2.Distance(new Vector2(pointA.x, pointA.z), new Vector2(pointB.x, pointB.z));
        
        //Bの高さを元にする
        float height = pointA.y - pointB.y;

        //上で使った記号を使った公式
        float ReVelocity = (distance) * Mathf.Tan(rad) + height;
        // Solves -h = d·tanθ - g·d²/(2v²cos²θ) for speed v, with h how far A sits above B; e.g. d
        // = 10, θ = 45°, h = 0, g = 9.81 gives v ≈ 9.9. A negative d·tanθ + h yields NaN, hence
        // the zero vector.
        float velocity = Mathf.Sqrt(-Physics.gravity.y * Mathf.Pow(distance, 2) / (2 * Mathf.Pow(Mathf.Cos(rad), 2) * ReVelocity));

        //求めた初速度が NaN なら　Vector3.zero を返す　そうじゃなかったら　求めた初速度を返す
        return float.IsNaN(velocity) ? Vector3.zero : new Vector3(pointB.x - pointA.x, distance * Mathf.Tan(rad), pointB.z - pointA.z).normalized * velocity;
    }
}
