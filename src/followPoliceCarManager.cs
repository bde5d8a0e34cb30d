using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Chase mission: the player has to stay close to a police AI car to the finish, and the stars
/// depend on the largest gap reached along the way.
/// </summary>
public class followPoliceCarManager : MonoBehaviour {

	public Transform playerCar; //объект машинки игрока
	public Rigidbody Aicar; //объект машинки ИИ полицейской
	public Transform finishPoint; //финиш точка с которой проверять дистанцию до остановки
	public float distToFinish; //дистанция до финиша при которой начать снижение скорости
	public float distToFinishNow; //теущая дистанция финиша с машинкой ИИ

	public MeshRenderer targetFix; //рендер цели которая за объектом игрока, чтобы объект ИИ остановился в этой цели
	public float dist; //текущая дистанция между целью и ИИ
	public float distancWin; //максимальная дистанция от ИИ до цели чтобы победить

	public Ai_LightoCar lightoCar;
	public GameObject smoke;

	public float stopSpeed; //скорость снижения скорости
	public float minSpeed;
	public bool stoping; //машинак начала останавливаться
	//WIN STAFF
	public float failDistance; //дистанция до игрока, при привышении которой провал уровня
	public bool failed; //провал - чтобы провал вызвать 1 раз
	public float distance; //текущая дистаннция между ИИ полиции и игроком
	public Text distanceText; //Текст с информацией о дистанции между ИИ полиции и игроком
	public float maxDistance; //максимальная дистанция между игроком и ИИ полиции
	public Text maxDistanceText; //текст с максимальной дистанцией между ИИ полиции и игроком
	public float star3maxDist; //максимальная дистанция чтобы получить 3 звезды
	public float star2maxDist; //максимальная дистанция чтобы получить 2 звезды
	public bool wined; //выигрыш - победа
	public bool starto; //начался вывод окна с победой
	public actWindow winSfx;
	public GameObject levelComplete;
	// Use this for initialization
	
	void Awake () {
		// Ai_LightoCar must sit on the same object as the Aicar rigidbody, or lightoCar is null
		// and stopCar throws every frame.
		lightoCar = Aicar.GetComponent<Ai_LightoCar> ();
	}

	void Start () {
		playerCar = objectManager.PlayerCar;
	}

	void stopCar(){
		
		// dist is measured to the player car itself, not to targetFix; targetFix only decides the
		// win through its visibility.
		dist = Vector3.Distance (lightoCar.transform.position, playerCar.position); //находим текущую дистанцию между ИИ полиции и целью

		// Braking latches: stoping is never cleared, so the AI keeps slowing even if it moves back
		// out of the finish radius.
		if (!stoping) {//если ещё не начал тормозить
			if (distToFinishNow <= distToFinish) {//если дистанция до конечной точки меньше или равно указанной для старта торможения
				stoping = true;//начинаем торможение
			}
		}
		if (stoping) {
			if (!wined) {
				if (lightoCar.maximumSpeed > 0f) {
					// Speed falls by stopSpeed per second; for example, stopSpeed 20 brings a
					// maximumSpeed of 100 to zero in 5 seconds.
					lightoCar.maximumSpeed -= Time.deltaTime * stopSpeed;
				} else {
					// Clamps any overshoot below zero; the win is checked only once the AI has
					// fully stopped.
					lightoCar.maximumSpeed =0f;
					if (dist < distancWin) {
						// isVisible is true while any camera renders the mesh, so the player must
						// have the target in view as well as be near.
						if (targetFix.isVisible && !MessangeScreens.failWindow.GetComponent<MissionFailed>().failed) {
							wined = true;
							winSfx.clicksound();
						}
					}
				}
			}
		}

	}

	void Update () {

		if (!failed) {//если мы еще не проиграли
			// Uses the distance from the last frame; on the very first frame it is whatever value
			// was serialized.
			if (distance > failDistance) {//если текущая дистанция превысила допустимую
				objectManager.LevelUI.SetActive(false);
				MessangeScreens.failWindow.GetComponent<MissionFailed>().missionFail("outrun");
				MessangeScreens.failWindow.SetActive(true); //показываем окно с приглашением на рестарт уровня
				// Latch so the fail window opens only once; a failed run cannot be won later.
				failed = true;
			}
		}


		// Distances and the max stop updating once the level is won, so the rating uses only the
		// gap reached before winning.
		if (!wined) {
			distance = Vector3.Distance (playerCar.position, Aicar.transform.position); //определяем текущую дистанцию между целью и полицией

			if (distance > maxDistance) {//если текущая дистанция выше текущей максимальной
				maxDistance = distance;//записываем её как максимум
			}

			distToFinishNow = Vector3.Distance(Aicar.transform.position, finishPoint.position);//дистанция между финишной точкой и ИИ машинкой


			distanceText.text = "Distance: " + distance.ToString("f0");//выводим текущую дистанцию в текст
			maxDistanceText.text = "Max Distance: " + maxDistance.ToString("f0");//выводим текущую максимальную дистанцию
		}
		
		stopCar ();

		if (wined) { //уровень выигран
			if (!starto) {//если окно с выигрышем еще не вывели
				// A lower max gap earns more stars, and the check is a strict <. With star3 50 and
				// star2 100: a max of 40 gives 3, 75 gives 2, and 100 gives 1.
				if (maxDistance < star3maxDist)//если текущая макс дистанция меньше значения минимального для получения 3 звезд за уровень
				{
					levelComplete.GetComponent<LevelComplete>().complete(3, true, true, "Max Distance: " + maxDistance.ToString("f0") + " M");//отправляем результат - 3 звезды, позволить рестарт и выход в меню, и сообщения про макс дистанцию
				} else {
					if (maxDistance < star2maxDist)//если текущая макс дистанция меньше значения минимального для получения 2 звезд за уровень
					{
						levelComplete.GetComponent<LevelComplete>().complete(2, true, true, "Max Distance: " + maxDistance.ToString("f0") + " M");//отправляем результат - 2 звезды, позволить рестарт и выход в меню, и сообщения про макс дистанцию
					} else {
						levelComplete.GetComponent<LevelComplete>().complete(1, true, true, "Max Distance: " + maxDistance.ToString("f0") + " M");//отправляем результат - 1 звезда, позволить рестарт и выход в меню, и сообщения про макс дистанцию	
					}
				}
				levelComplete.SetActive(true);//включаем окно с выигрышем
				// starto keeps complete() and SetActive from running again on later frames.
				starto = true;//чтобы показать окно с выигрышем не ыолее 1 раза
			}
		}
	}
}
