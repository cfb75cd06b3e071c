/*
 * Animates two expanding wave rings on UI images through a shader. Each image gets its own copy of
 * the material, so their _UpdateTime values advance independently.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class TouchWaveCtr : MonoBehaviour
    {
        /// <summary>
        /// 显示所用的两个UI组件
        /// </summary>
        [SerializeField] private Image[] mWaves;
        /// <summary>
        /// 材质球预制体，用于复制到mWaves中
        /// </summary>
        [SerializeField] private Material mMaterialsPrefab;
        /// <summary>
        /// 由mMaterialsPrefab复制得到的材质球
        /// </summary>
        private Material[] mMaterials;
        /// <summary>
        /// 扩散的时间
        /// </summary>
        [SerializeField] private float mSpreadTime;
        /// <summary>
        /// 两个波的时间间隔
        /// </summary>
        [SerializeField] private float mWaveInterval = 0.4f;

        /// <summary>
        /// 每个形状的范围
        /// </summary>
        [Range(0, 0.5f)]
        [SerializeField] private float mWaveRange = 0.5f;

        /// <summary>
        /// 附加透明度
        /// </summary>
        [SerializeField] private float mAddAlpha = 3f;

        /// <summary>
        /// 扩散速度
        /// </summary>
        [SerializeField] private float mSingleWaveSpeed = 0.8f;

        private void Awake()
        {
            // Needs at least two images; only the first two receive their own material copies, and
            // the loop pushes the shared range, alpha and speed to each.
            mWaves[0].material = Instantiate(mMaterialsPrefab);
            mWaves[1].material = Instantiate(mMaterialsPrefab);
            foreach (Image wave in mWaves)
            {
                wave.material.SetFloat("_Range", mWaveRange);
                wave.material.SetFloat("_Alpha", mAddAlpha);
                wave.material.SetFloat("_Speed", mSingleWaveSpeed);
            }
        }

        void Start()
        {
            StartCoroutine(StartWave());
        }
    
        IEnumerator StartWave()
        {
            // The second wave starts mWaveInterval seconds after the first, so the two rings stay
            // offset by that delay.
            StartCoroutine(SingleWave(index: 0));
            yield return new WaitForSeconds(mWaveInterval);
            StartCoroutine(SingleWave(index: 1));
        }

        IEnumerator SingleWave(int index)
        {
            float time = 0;
            // The loop never ends on its own, because time wraps to 0 instead of reaching 1.
            while (time < 1)
            {
                // mSpreadTime acts as a rate in cycles per second: at 0.5, time rises from 0 to 1
                // in about 2 seconds before wrapping; at 0 it stays at 0.
                time += Time.deltaTime * mSpreadTime;
                if (time > 1)
                {
                    time = 0;
                }
                yield return 0;
                // Each value is written after the frame yield, so the material takes each new time
                // one frame late.
                mWaves[index].material.SetFloat("_UpdateTime", time);
            }
        }
    }
}
