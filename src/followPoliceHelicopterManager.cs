using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Helicopter version of the chase mission: there is no braking, and instead the win waits on a
/// short timer once the finish radius is reached.
/// </summary>
public class followPoliceHelicopterManager : MonoBehaviour {

	public Transform playerCar; //объект машинки игрока
	public Rigidbody Aicar; //объект машинки ИИ полицейской
	public Transform finishPoint; //финиш точка с которой проверять дистанцию до остановки
	public float distToFinish; //дистанция до финиша при которой начать снижение скорости
	public float distToFinishNow; //теущая дистанция финиша с машинкой ИИ

	public MeshRenderer targetFix; //рендер цели которая за объектом игрока, чтобы объект ИИ остановился в этой цели
	public float dist; //текущая дистанция между целью и ИИ
	public float distancWin; //максимальная дистанция от ИИ до цели чтобы победить

	public Aicopter lightoCar;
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

	public float timeToWin;
	// Use this for initialization


	void Awake () {
		// Set in Awake, so the inspector value is always overridden to 2 seconds.
		timeToWin = 2.0f;
		// Aicopter must sit on the Aicar object, or lightoCar is null.
		lightoCar = Aicar.GetComponent<Aicopter> ();
	}

	void Start () {
		playerCar = objectManager.PlayerCar;
	}

	void stopCar(){

		dist = Vector3.Distance (lightoCar.transform.position, playerCar.position); //находим текущую дистанцию между ИИ полиции и целью

		// Latches just as in the car version.
		if (!stoping) {//если ещё не начал тормозить
			if (distToFinishNow <= distToFinish) {//если дистанция до конечной точки меньше или равно указанной для старта торможения
				stoping = true;//начинаем торможение
			}
		}
		if (stoping) {
			if (!wined) {

				// The countdown starts only after braking begins, so a win needs at least 2
				// seconds inside the finish zone.
				if (timeToWin > 0f) {
					timeToWin -= Time.deltaTime;
				}

				// Both conditions are checked each frame, but neither has to hold for the whole 2
				// seconds; only the moment of the win matters.
				if (dist < distancWin) {
					if (targetFix.isVisible) {
						if (timeToWin <= 0f && !MessangeScreens.failWindow.GetComponent<MissionFailed>().failed) {
							wined = true;
							winSfx.clicksound ();
						}

					}
				}
			}
		}

	}

	void Update () {

		if (!failed) {//если мы еще не проиграли
			// This is the previous frame's distance, so a fail can fire one frame after the gap is
			// exceeded.
			if (distance > failDistance) {//если текущая дистанция превысила допустимую
				objectManager.LevelUI.SetActive(false);
				MessangeScreens.failWindow.GetComponent<MissionFailed>().missionFail("outrun");
				MessangeScreens.failWindow.SetActive(true); //показываем окно с приглашением на рестарт уровня
				failed = true;
			}
		}


		// Freezing on win keeps maxDistance fixed for the star rating below.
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
				// A strict < gives fewer stars, with the same thresholds as the car mission; for
				// example, a max equal to star2maxDist gives 1 star.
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
				// Makes sure the win window is built and shown only once.
				starto = true;//чтобы показать окно с выигрышем не ыолее 1 раза
			}
		}
	}
}
