/*
 * Each frame, sets the weight of the first blend shape on this object's SkinnedMeshRenderer to
 * swing between 0 and 100 on a sine of Time.time.
 */
using UnityEngine;

public class Motion : MonoBehaviour {
    private SkinnedMeshRenderer skinnedMeshRenderer;

    // 最初の１フレームの実行前に呼び出される
    void Start () {
        // SkinnedMeshRendererコンポーネントを取得する
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
    }

    // 毎フレーム実行される
    void Update () {
        // 0から100の範囲で増減するパーセンテージを計算する
        float percentage = 50.0f + (50.0f) *  Mathf.Sin(Time.time * 10.0f);

        // 頂点移動のパーセンテージを設定する
        skinnedMeshRenderer.SetBlendShapeWeight(0, percentage);
    }
}
