using UnityEngine;
using System.Collections;

public class LoadSceneScript : MonoBehaviour
{
		
		void Start ()
		{
				LoadGame ();
		// GA 统计
		GoogleAnalytics.StartTracking ();
	}

		//使用其中的一种即可
		public void LoadGame ()
		{
		// Only the smoothed variant runs; scene 1 is the build index that gets loaded.
		StartCoroutine (StartLoading_4 (1));//一滑条加载
		}

		/// <summary>
		/// 不看异步加载进度，等待加载完场景消失读条。
		/// </summary>
		/// <returns>The loading.</returns>
		/// <param name="scene">Scene.</param>
		IEnumerator StartLoading_1 (int scene)
		{
		
				// Activation stays on here, so the scene switches as soon as loading finishes.
				AsyncOperation op = Application.LoadLevelAsync (scene);//异步加载场景
				while (!op.isDone) {//很重要的一步，读条可不管！
						SetLoadingPercentage (op.progress);//op.progress异步加载进度
						yield return new WaitForEndOfFrame ();
				}
		}

		/// <summary>
		/// 不看异步加载进度，直接加入场景，但读条会一下子跳完，加载过程中画面卡卡的。
		/// </summary>
		/// <returns>The loading.</returns>
		/// <param name="scene">Scene.</param>
		IEnumerator StartLoading_2 (int scene)
		{
		
				AsyncOperation op = Application.LoadLevelAsync (scene);
				op.allowSceneActivation = false;//这句代码非常重要，异步加载场景完成读条可以不管！
				// With activation off, the operation stops at 0.9 and isDone never turns true, so
				// this loop never ends.
				while (!op.isDone) {//很重要的一步，读条可不管！
						SetLoadingPercentage (op.progress);//op.progress异步加载进度
						yield return new WaitForEndOfFrame ();
				}
				op.allowSceneActivation = true;
		}

		/// <summary>
		/// 不管异步加载进度小于0.9，读条一下子跳完，然后等待1帧进入游戏场景
		/// </summary>
		/// <returns>The loading.</returns>
		/// <param name="scene">Scene.</param>
		IEnumerator StartLoading_3 (int scene)
		{
		
				AsyncOperation op = Application.LoadLevelAsync (scene);
				op.allowSceneActivation = false;//这句代码非常重要，异步加载场景完成读条可以不管！
				// With activation held, progress stops at 0.9, so that value marks the point where
				// loading is complete.
				while (op.progress < 0.9f) {//很重要的一步，读条可不管！
						SetLoadingPercentage (op.progress);//op.progress异步加载进度
						yield return new WaitForEndOfFrame ();
				}
				SetLoadingPercentage (1);
				yield return new WaitForEndOfFrame ();//等待1帧进入游戏场景
				op.allowSceneActivation = true;
		}
		
		
		/// <summary>
		/// 一滑条加载
		/// </summary>
		/// <returns>The loading.</returns>
		/// <param name="scene">Scene.</param>
		IEnumerator StartLoading_4 (int scene)
		{
				float displayProgress = 0;
				float toProgress = 0;
				AsyncOperation op = Application.LoadLevelAsync (scene);
				op.allowSceneActivation = false;
				// When progress has not moved past the displayed value, the loop waits a frame for it.
				while (op.progress < 0.9f) {
						toProgress = op.progress;
						while (displayProgress < toProgress) {
								// A step of 0.01 per frame means a full bar takes about 100
								// frames, whatever the real load time.
								displayProgress += 0.01f;
								SetLoadingPercentage (displayProgress);
								yield return new WaitForEndOfFrame ();
						}
						yield return new WaitForEndOfFrame ();
				}
				// Once loading is done, the bar is animated the rest of the way to full before the
				// scene is activated.
				toProgress = 1;
				while (displayProgress < toProgress) {
						displayProgress += 0.01f;
						SetLoadingPercentage (displayProgress);
						yield return new WaitForEndOfFrame ();
				}
				
				op.allowSceneActivation = true;
		}

		private void SetLoadingPercentage (float silder_num)
		{
				gameObject.GetComponent<UISlider> ().value = silder_num;
		}
}
