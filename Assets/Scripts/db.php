<?php
// db.php?uss=NAME&pts=N adds N points to the player NAME, making the player the first time,
// and answers with the player's new total; when the database fails, with the error's message.
try {
    require __DIR__ . '/conexion.php';
    $suma = $db->prepare('INSERT INTO jugadores (nombre, puntos) VALUES (?, ?)
        ON CONFLICT (nombre) DO UPDATE SET puntos = puntos + excluded.puntos RETURNING puntos');
    $suma->execute([$_GET['uss'] ?? '', (int) ($_GET['pts'] ?? 0)]);
    echo $suma->fetchColumn();
} catch (Exception $e) {
    echo $e->getMessage();
}
